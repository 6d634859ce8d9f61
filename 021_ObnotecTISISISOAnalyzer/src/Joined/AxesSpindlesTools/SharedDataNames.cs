using System;
using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Functions.Tool.TMCC;

namespace Obnotec.TISIS.ISOAnalyzer.Functions
{
    /// <summary>
    /// Names the functions (axis switching, spindle, tool, macros) use for members of the shared data
    /// types, joined to the members that stand for them.
    /// </summary>
    internal static class SharedDataNames
    {
        extension(AxisSwitchAction.EnumSwitchAction)
        {
            /// <summary>Axes released by the channel (<see cref="AxisSwitchAction.EnumSwitchAction.Release"/>).</summary>
            internal static AxisSwitchAction.EnumSwitchAction Desconnect { get { return AxisSwitchAction.EnumSwitchAction.Release; } }

            /// <summary>Axes taken by the channel (<see cref="AxisSwitchAction.EnumSwitchAction.Get"/>).</summary>
            internal static AxisSwitchAction.EnumSwitchAction Connect { get { return AxisSwitchAction.EnumSwitchAction.Get; } }

            /// <summary>Start of an axis call: the axes are taken (<see cref="AxisSwitchAction.EnumSwitchAction.Get"/>).</summary>
            internal static AxisSwitchAction.EnumSwitchAction StartSwitch { get { return AxisSwitchAction.EnumSwitchAction.Get; } }

            /// <summary>Axes left between the channels: released, not taken over (<see cref="AxisSwitchAction.EnumSwitchAction.Release"/>).</summary>
            internal static AxisSwitchAction.EnumSwitchAction StayBetweenChannels { get { return AxisSwitchAction.EnumSwitchAction.Release; } }

            /// <summary>Axes freed by the channel (<see cref="AxisSwitchAction.EnumSwitchAction.Release"/>).</summary>
            internal static AxisSwitchAction.EnumSwitchAction Free { get { return AxisSwitchAction.EnumSwitchAction.Release; } }
        }

        extension(EnumSynchronizationConstraint)
        {
            internal static EnumSynchronizationConstraint AxisProgram { get { throw Packed("AxisProgram"); } }
            internal static EnumSynchronizationConstraint NotAllowed { get { throw Packed("NotAllowed"); } }
            internal static EnumSynchronizationConstraint Synchronized { get { throw Packed("Synchronized"); } }
            internal static EnumSynchronizationConstraint SynchronizedChannel2 { get { throw Packed("SynchronizedChannel2"); } }
            internal static EnumSynchronizationConstraint StayInBlock { get { throw Packed("StayInBlock"); } }
            internal static EnumSynchronizationConstraint Synchrone { get { throw Packed("Synchrone"); } }
        }

        extension(Channel _Channel)
        {
            /// <summary>Axes of the channel (<see cref="Channel.Axes"/>).</summary>
            internal IDictionary<string, Axis> Axis { get { return _Channel.Axes; } }
        }

        extension(FunctionParameter _Parameter)
        {
        }

        extension(ToolSetFunction _Function)
        {
            /// <summary>Tool number (<see cref="ToolSetFunction.ToolNumber"/>).</summary>
            internal FunctionParameter<int> Tool
            {
                get { return _Function.ToolNumber; }
                set { _Function.ToolNumber = value; }
            }

            /// <summary>Corrector (geometry) number (<see cref="ToolSetFunction.GeometryNumber"/>).</summary>
            internal FunctionParameter<int> Corrector
            {
                get { return _Function.GeometryNumber; }
                set { _Function.GeometryNumber = value; }
            }
        }

        private static NotSupportedException Packed(string _Name)
        {
            return new NotSupportedException("Packed value EnumSynchronizationConstraint." + _Name + " is not available.");
        }
    }

    /// <summary>Numeric function parameter built with its value (a <see cref="FunctionParameter{T}"/>).</summary>
    public class FunctionParameterNumeric<T> : FunctionParameter<T>
    {
        public FunctionParameterNumeric(string _ParameterName, T _Value, CodeElement _CodeElement)
            : base(_ParameterName, _Value, _CodeElement)
        {
        }
    }

    public abstract partial class SimpleFunction
    {
        /// <summary>Block the function belongs to (<see cref="Block"/>); nested functions are put on the caller's block.</summary>
        public Block CurrentPath
        {
            get { return this.Block; }
            set { this.Block = value; }
        }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer
{
    internal static partial class ISOAnalyzerResources
    {
        internal static string ISOAnalyzerFunctionDefineNameOrigin_ReferenceNotFoundAxisException
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerFunctionDefineNameOrigin_ReferenceNotFoundAxisException is not available."); }
        }

        internal static string ISOAnalyzerFunctionSynchronizedBothSynchronizedException
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerFunctionSynchronizedBothSynchronizedException is not available."); }
        }

        internal static string ISOAnalyzerFunctionSynchronizedSynchronizedException
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerFunctionSynchronizedSynchronizedException is not available."); }
        }
    }
}
