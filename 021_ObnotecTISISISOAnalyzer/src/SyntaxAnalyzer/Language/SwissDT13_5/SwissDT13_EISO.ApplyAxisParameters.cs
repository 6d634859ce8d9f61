using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.TISIS.ISOAnalyzer.Cycles;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT13_5 {
    public partial class SwissDT13_EISO : ISOFanucTypeA {

        /// <summary>
        /// Copies each G4xxx axis-management code in the group onto the G907 cycle as a numbered
        /// parameter change. iFunction must be a G907_PP_ManagementAxis, or the cast throws
        /// InvalidCastException. Codes not matched below are skipped without any change.
        /// </summary>
        private void ApplyAxisParameters(IInterpretableFunction iFunction, IDictionary<string, List<SyntaxAnalyserCodeElement>> group, ProgramContext programContext) {
            G907_PP_ManagementAxis f907Instance = (G907_PP_ManagementAxis)iFunction;

            // Only the first element of each group entry is read. Any later elements under the
            // same key are ignored, and an empty list makes First() throw.
            foreach (var vairable in group) {
                SyntaxAnalyserCodeElement element = vairable.Value.First();
                if (null == element) {
                    continue;
                }

                // G4001.P10000 -> Enable second part negative
                // G4002.P10004 -> Enable third part positive
                // G4003.P10008 -> Enable third part negative
                // G4004.P10012 -> Enable fourth part positive
                // G4005.P10016 -> Enable fourth part negative
                // G4108.P10020 -> Enable second axis conmutator

                // G4049.P10024 -> Default speed
                // G4052.P10030 -> Stop Distance

                // G4056.P10032 -> Time reverse alpha
                // G4062.P10040 -> End Pause
                // G4066.P10036 -> Reverse Pause Thread
                // G4067.P10038 -> Reverse Pause Rigid

                // G4068.P10042 -> Rewind speed alpha axis
                // G4069.P10044 -> Standard alpha speed triangle generation
                // G4074.P10046 -> Alpha axis back anti vibration distance
                // G4075.P10048 -> Alpha axis position with back anti vibration
                // G4076.P10050 -> Alpha axis back anti vibration time
                // G4077.P10052 -> Alpha axis forward position with back anti vibration distance
                // G4078.P10054 -> Alpha axis forward position with back anti vibration time

                // G4080.P10058 -> Beta axis back anti vibration distance
                // G4081.P10060 -> Beta axis position with back anti vibration
                // G4082.P10062 -> Beta axis back anti vibration time

                if ("G4001".Equals(element.ElementContent)) {
                    // The value is the element's first child. An element with no children makes
                    // First() throw, which stops the whole group.
                    f907Instance.AddChange(10000, GetFunctionParameter<int>(vairable.Value.First().Children.First()));
                    // Usually, if it's enable, it's only one thread per configuration
                    programContext.Header.MaximumSimultaneousNumberOfThreads = 1;
                } else if ("G4002".Equals(element.ElementContent)) {
                    f907Instance.AddChange(10004, GetFunctionParameter<int>(vairable.Value.First().Children.First()));
                    // The thread limit is overwritten, not raised, so when several of G4001 to
                    // G4004 appear, the last one in the dictionary's enumeration order wins. For
                    // example, G4003 followed by G4001 leaves the limit at 1.
                    programContext.Header.MaximumSimultaneousNumberOfThreads = 2;
                } else if ("G4003".Equals(element.ElementContent)) {
                    f907Instance.AddChange(10008, GetFunctionParameter<int>(vairable.Value.First().Children.First()));
                    programContext.Header.MaximumSimultaneousNumberOfThreads = 3;
                } else if ("G4004".Equals(element.ElementContent)) {
                    f907Instance.AddChange(10012, GetFunctionParameter<int>(vairable.Value.First().Children.First()));
                    programContext.Header.MaximumSimultaneousNumberOfThreads = 4;
                } else if ("G4005".Equals(element.ElementContent)) {
                    // G4005 is the only enable code that leaves MaximumSimultaneousNumberOfThreads
                    // as it was.
                    f907Instance.AddChange(10016, GetFunctionParameter<int>(vairable.Value.First().Children.First()));
                } else if ("G4108".Equals(element.ElementContent)) {
                    // The raw value is stored as parameter 10020 whatever it is. UseFanuc becomes
                    // true only when that value is exactly 1, so 0, 2 or any other value sets it
                    // to false.
                    f907Instance.AddChange(10020, GetFunctionParameter<int>(vairable.Value.First().Children.First()));
                    programContext.Header.UseFanuc = (1 == (int)GetFunctionParameter<int>(vairable.Value.First().Children.First()));
                } else if ("G4049".Equals(element.ElementContent)) {
                    // Parameter numbers go up in steps of two except 10024 to 10030. G4062, G4066
                    // and G4067 are not in code order: 10040, 10036 and 10038.
                    f907Instance.AddChange(10024, GetFunctionParameter<double>(vairable.Value.First().Children.First()));
                } else if ("G4052".Equals(element.ElementContent)) {
                    f907Instance.AddChange(10030, GetFunctionParameter<int>(vairable.Value.First().Children.First()));
                } else if ("G4056".Equals(element.ElementContent)) {
                    // G4049, G4056 and G4068 are read as double. Every other code is read as int,
                    // so a fractional value in those codes is converted the way
                    // GetFunctionParameter<int> converts it.
                    f907Instance.AddChange(10032, GetFunctionParameter<double>(vairable.Value.First().Children.First()));
                } else if ("G4062".Equals(element.ElementContent)) {
                    f907Instance.AddChange(10040, GetFunctionParameter<int>(vairable.Value.First().Children.First()));
                } else if ("G4066".Equals(element.ElementContent)) {
                    f907Instance.AddChange(10036, GetFunctionParameter<int>(vairable.Value.First().Children.First()));
                } else if ("G4067".Equals(element.ElementContent)) {
                    f907Instance.AddChange(10038, GetFunctionParameter<int>(vairable.Value.First().Children.First()));
                } else if ("G4068".Equals(element.ElementContent)) {
                    f907Instance.AddChange(10042, GetFunctionParameter<double>(vairable.Value.First().Children.First()));
                } else if ("G4069".Equals(element.ElementContent)) {
                    f907Instance.AddChange(10044, GetFunctionParameter<int>(vairable.Value.First().Children.First()));
                } else if ("G4074".Equals(element.ElementContent)) {
                    f907Instance.AddChange(10046, GetFunctionParameter<int>(vairable.Value.First().Children.First()));
                } else if ("G4075".Equals(element.ElementContent)) {
                    f907Instance.AddChange(10048, GetFunctionParameter<int>(vairable.Value.First().Children.First()));
                } else if ("G4076".Equals(element.ElementContent)) {
                    f907Instance.AddChange(10050, GetFunctionParameter<int>(vairable.Value.First().Children.First()));
                } else if ("G4077".Equals(element.ElementContent)) {
                    f907Instance.AddChange(10052, GetFunctionParameter<int>(vairable.Value.First().Children.First()));
                } else if ("G4078".Equals(element.ElementContent)) {
                    f907Instance.AddChange(10054, GetFunctionParameter<int>(vairable.Value.First().Children.First()));
                } else if ("G4080".Equals(element.ElementContent)) {
                    f907Instance.AddChange(10058, GetFunctionParameter<int>(vairable.Value.First().Children.First()));
                } else if ("G4081".Equals(element.ElementContent)) {
                    f907Instance.AddChange(10060, GetFunctionParameter<int>(vairable.Value.First().Children.First()));
                } else if ("G4082".Equals(element.ElementContent)) {
                    f907Instance.AddChange(10062, GetFunctionParameter<int>(vairable.Value.First().Children.First()));
                }
            }
        }
    }
}
