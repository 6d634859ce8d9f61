using System;
using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.WorkingGang
{
    /// <summary>
    /// Names under which the machine-specific counter-spindle working-gang functions (G904) call the steps declared in
    /// CounterSpindleWorkingGangBase.cs: the parameter check (<see cref="InitParameters"/>), the tool call
    /// (<see cref="ToolCall"/>), the origin shift (<see cref="ShiftOrigin"/>) and the Z-shift recalculation
    /// (<see cref="RecalculateZShifting"/>).
    /// </summary>
    public abstract partial class CounterSpindleWorkingGangBase
    {
        #region Steps (CT, DT machines)

        /// <summary>Whether the working gang is activated (<see cref="InitParameters"/>).</summary>
        protected bool IsInSynchronismMode(InterpreterResult _Result)
        {
            return this.InitParameters(_Result);
        }

        /// <summary>Calls the working gang's tool (<see cref="ToolCall"/>).</summary>
        protected void FunctionStartInSynchronism(InterpretationDataGeneral _InterpretationData, InterpreterResult _Result)
        {
            this.ToolCall(_InterpretationData, _Result);
        }

        /// <summary>Shifts the origin for the working gang's tool (<see cref="ShiftOrigin"/>).</summary>
        protected void FunctionEndInSynchronism(InterpretationDataGeneral _InterpretationData, InterpreterResult _Result)
        {
            this.ShiftOrigin(_InterpretationData, _Result);
        }

        /// <summary>Recalculates the Z shift when the working gang is released (<see cref="RecalculateZShifting"/>).</summary>
        protected void EnableDisableCounterSpindleStock(InterpretationDataGeneral _InterpretationData, InterpreterResult _Result)
        {
            this.RecalculateZShifting(_InterpretationData, _Result);
        }

        #endregion Steps (CT, DT machines)

        #region Steps (EvoDeco, GT, SwissNano machines)

        /// <summary>Whether the working gang is activated (<see cref="InitParameters"/>).</summary>
        protected bool IsInExecutionMode(InterpreterResult _Result)
        {
            return this.InitParameters(_Result);
        }

        /// <summary>Calls the working gang's tool (<see cref="ToolCall"/>).</summary>
        protected void ViewPrimordialPartCharging(InterpretationDataGeneral _InterpretationData, InterpreterResult _Result)
        {
            this.ToolCall(_InterpretationData, _Result);
        }

        /// <summary>Shifts the origin for the working gang's tool (<see cref="ShiftOrigin"/>).</summary>
        protected void AddLoadNextPrimordialPartG52(InterpretationDataGeneral _InterpretationData, InterpreterResult _Result)
        {
            this.ShiftOrigin(_InterpretationData, _Result);
        }

        /// <summary>Recalculates the Z shift when the working gang is released (<see cref="RecalculateZShifting"/>).</summary>
        protected void AddResetSpindleRotationIfItsNecessary(InterpretationDataGeneral _InterpretationData, InterpreterResult _Result)
        {
            this.RecalculateZShifting(_InterpretationData, _Result);
        }

        #endregion Steps (EvoDeco, GT, SwissNano machines)

        #region G52 arguments

        /// <summary>G52 argument of the turning position; a packed value that is not part of the source.</summary>
        protected Argument TurningArgument
        {
            get { throw new NotSupportedException("Packed value TurningArgument is not available."); }
        }

        /// <summary>This function, as the reference of the G52 arguments it gives.</summary>
        protected IInterpretableFunction GetFunctionReference()
        {
            return this;
        }

        /// <summary>Machine axes the working gang's G52 shifts.</summary>
        public List<Axis> MachineAxes { get; } = new List<Axis>();

        /// <summary>Machine axes the working gang's G52 shifts (<see cref="MachineAxes"/>).</summary>
        protected List<Axis> GetMachineAxes()
        {
            return this.MachineAxes;
        }

        #endregion G52 arguments
    }

    /// <summary>
    /// G52 arguments of the working-gang functions by axis name.
    /// </summary>
    internal static class AxesGalaxyChannelElement
    {
        /// <summary>Argument shifting the named axis by the given value, given by the given function.</summary>
        internal static Argument GetElement(string _AxisName, double _Value, IInterpretableFunction _Reference)
        {
            return new Argument(_AxisName, _Value, _Reference);
        }
    }

    /// <summary>
    /// Builds the functions the working-gang functions delegate to.
    /// </summary>
    internal static class ReferenceManager
    {
        internal static T GetNewInstance<T>()
            where T : new()
        {
            return new T();
        }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Functions
{
    /// <summary>
    /// A shift argument given to a G52 function: axis name, value and the function that gives it.
    /// </summary>
    public class Argument
    {
        public Argument(string _Name, double _Value, IInterpretableFunction _Reference)
        {
            this.Name = _Name;
            this.Value = _Value;
            this.Reference = _Reference;
        }

        public string Name { get; }

        public double Value { get; }

        public IInterpretableFunction Reference { get; }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Shifting
{
    /// <summary>
    /// How the working-gang functions give the G52 function its shift arguments.
    /// </summary>
    public partial class AddingShiftingG52
    {
        /// <summary>Arguments given to the function.</summary>
        public List<Argument> Arguments { get; } = new List<Argument>();

        /// <summary>Axes the function shifts.</summary>
        public List<Axis> Axes { get; } = new List<Axis>();

        /// <summary>
        /// Keeps the argument and, when its axis name starts with X, Y, Z or C, programs the shift parameter of that axis with its
        /// value.
        /// </summary>
        public void InsertArgument(Argument _Argument)
        {
            this.Arguments.Add(_Argument);
            if (string.IsNullOrEmpty(_Argument.Name))
            {
                return;
            }

            switch (char.ToUpperInvariant(_Argument.Name[0]))
            {
                case 'X':
                    this.XShifting = new FunctionParameter<double>(this.XShifting.ParameterName, _Argument.Value, null);
                    break;
                case 'Y':
                    this.YShifting = new FunctionParameter<double>(this.YShifting.ParameterName, _Argument.Value, null);
                    break;
                case 'Z':
                    this.ZShifting = new FunctionParameter<double>(this.ZShifting.ParameterName, _Argument.Value, null);
                    break;
                case 'C':
                    this.CShifting = new FunctionParameter<double>(this.CShifting.ParameterName, _Argument.Value, null);
                    break;
            }
        }

        /// <summary>Gives the function a shift argument (<see cref="InsertArgument"/>).</summary>
        public void Add(Argument _Argument)
        {
            this.InsertArgument(_Argument);
        }

        /// <summary>Adds axes the function shifts.</summary>
        public void AddAxes(IEnumerable<Axis> _Axes)
        {
            this.Axes.AddRange(_Axes);
        }
    }
}
