using System;
using Obnotec.TISIS.ISOAnalyzer.Functions;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.TMCChannelLanguage
{
    /// <summary>
    /// The names the 2-channel Asia machine language (TMCISOLanguageAsiaMachine2Channel.cs) reads its codes and numbers through.
    /// The keywords and code numbers are hidden constants of the product, so like the other constant readers they throw; only
    /// the M digits, which the M70x treatment uses as switch labels, are given, each the number its name spells (m0 = 0 .. m3 = 3,
    /// "status 0 to 3"), and the coupled channels are the first and second of the 1-based channel numbering.
    /// </summary>
    public partial class TMCISOLanguageAsiaMachine2Channel
    {
        private static class TISISResources
        {
            internal static string KEYWORD_G568 { get { throw NotAvailable("TISISResources.KEYWORD_G568"); } }
            internal static string KEYWORD_G700 { get { throw NotAvailable("TISISResources.KEYWORD_G700"); } }
            internal static string KEYWORD_G701 { get { throw NotAvailable("TISISResources.KEYWORD_G701"); } }
            internal static string KEYWORD_G701ACCELERATION { get { throw NotAvailable("TISISResources.KEYWORD_G701ACCELERATION"); } }
            internal static string KEYWORD_G702 { get { throw NotAvailable("TISISResources.KEYWORD_G702"); } }
            internal static string KEYWORD_G900 { get { throw NotAvailable("TISISResources.KEYWORD_G900"); } }
            internal static string KEYWORD_G901 { get { throw NotAvailable("TISISResources.KEYWORD_G901"); } }
            internal static string KEYWORD_G902 { get { throw NotAvailable("TISISResources.KEYWORD_G902"); } }
            internal static string KEYWORD_G903 { get { throw NotAvailable("TISISResources.KEYWORD_G903"); } }
            internal static string KEYWORD_G980 { get { throw NotAvailable("TISISResources.KEYWORD_G980"); } }
            internal static string KEYWORD_G981 { get { throw NotAvailable("TISISResources.KEYWORD_G981"); } }
            internal static string KEYWORD_G981ROUND { get { throw NotAvailable("TISISResources.KEYWORD_G981ROUND"); } }
            internal static string KEYWORD_K48 { get { throw NotAvailable("TISISResources.KEYWORD_K48"); } }
            internal static string KEYWORD_K855 { get { throw NotAvailable("TISISResources.KEYWORD_K855"); } }
            internal static string KEYWORD_M06 { get { throw NotAvailable("TISISResources.KEYWORD_M06"); } }
            internal static string KEYWORD_M11 { get { throw NotAvailable("TISISResources.KEYWORD_M11"); } }
            internal static string KEYWORD_M12 { get { throw NotAvailable("TISISResources.KEYWORD_M12"); } }
            internal static string KEYWORD_M16 { get { throw NotAvailable("TISISResources.KEYWORD_M16"); } }
            internal static string KEYWORD_M17 { get { throw NotAvailable("TISISResources.KEYWORD_M17"); } }
            internal static string KEYWORD_M19 { get { throw NotAvailable("TISISResources.KEYWORD_M19"); } }
            internal static string KEYWORD_M20 { get { throw NotAvailable("TISISResources.KEYWORD_M20"); } }
            internal static string KEYWORD_M21 { get { throw NotAvailable("TISISResources.KEYWORD_M21"); } }
            internal static string KEYWORD_M30 { get { throw NotAvailable("TISISResources.KEYWORD_M30"); } }
            internal static string KEYWORD_M66 { get { throw NotAvailable("TISISResources.KEYWORD_M66"); } }
            internal static string KEYWORD_X { get { throw NotAvailable("TISISResources.KEYWORD_X"); } }
            internal static string KEYWORD_Y { get { throw NotAvailable("TISISResources.KEYWORD_Y"); } }
        }

        private enum CoupledChannels { FirstChannel = 1, SecondChannel = 2 }

        private enum MOneDigitNumbers { m0 = 0, m1 = 1, m2 = 2, m3 = 3 }

        private static class MTwoDigitsNumbers
        {
            internal static int m70 { get { throw NotAvailable("MTwoDigitsNumbers.m70"); } }
        }

        private static class MAxisCommand
        {
            internal static int AxisOne { get { throw NotAvailable("MAxisCommand.AxisOne"); } }
            internal static int AxisTwo { get { throw NotAvailable("MAxisCommand.AxisTwo"); } }
            internal static int AxisThree { get { throw NotAvailable("MAxisCommand.AxisThree"); } }
        }

        private static class MM7xStatusCommand
        {
            internal static int Condition { get { throw NotAvailable("MM7xStatusCommand.Condition"); } }
        }

        private static class EnumM7x90Codes
        {
            internal static int m70status { get { throw NotAvailable("EnumM7x90Codes.m70status"); } }
            internal static int m70m { get { throw NotAvailable("EnumM7x90Codes.m70m"); } }
            internal static int m70type { get { throw NotAvailable("EnumM7x90Codes.m70type"); } }
        }

        private static class WAxisWorkingPlaneYDefinition
        {
            internal static int Y_Program { get { throw NotAvailable("WAxisWorkingPlaneYDefinition.Y_Program"); } }
        }

        /// <summary>The gear function of the first channel: nothing names its class.</summary>
        private static class GearFunctionFactory
        {
            internal static IInterpretableFunction Create() { throw new NotSupportedException("GearFunctionFactory.Create: target not determined"); }
        }

        private static NotSupportedException NotAvailable(string _Name)
        {
            return new NotSupportedException(_Name + ": hidden constant, not available.");
        }
    }
}

namespace Singletons
{
    // The second channel's G functions of the Asia 2-channel language: each registered under the same keyword as the first
    // channel's entry (TMCISOLanguageAsiaMachine2Channel.cs), whose class it creates.
    internal static partial class InstanceHolder21
    {
        internal static IInterpretableFunction Create() { return new LatheHardeningCycleFunction(); }
    }

    internal static partial class InstanceHolder1029
    {
        internal static IInterpretableFunction Create() { return new ProgramLoopFunction(); }
    }

    internal static partial class InstanceHolder0262
    {
        internal static IInterpretableFunction Create() { return new LoopAccelerationFunction(); }
    }

    internal static partial class Holder13
    {
        internal static IInterpretableFunction Create() { return new Obnotec.TISIS.ISOAnalyzer.Functions.MacroB.Jumps.JumpFunction(); }
    }

    /// <summary>G981ROUND of the second channel: the first channel has no entry under it, and nothing names its class.</summary>
    internal static partial class SelfHolder0132
    {
        internal static IInterpretableFunction Create() { throw new System.NotSupportedException("SelfHolder0132.Create: target not determined"); }
    }
}
