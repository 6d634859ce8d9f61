/*
 * Reads the register assignments of a G949 user-socket management call and copies each recognised
 * one into that function's parameters. AnalyseG949ManagementUserSocket walks the register
 * dictionary, compares each key against message strings and, on a match, calls
 * SetManagementUserSocketParameter with a value type and a flag id. That helper turns the
 * register's first code element into a typed parameter, stores it through the cycle view of the
 * parameters, and marks the same element with a boolean taken from embedded data.
 */
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Cycles;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media.Media3D;
using Singletons;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT26SII_ISO_A
{
    public partial class SwissDT26SII_ISO_A : ISOFanucTypeA
    {
        private void AnalyseG949ManagementUserSocket(IInterpretableFunction cfc, IDictionary<string, List<SyntaxAnalyserCodeElement>> _registers, ProgramContext _programContext)
        {
            // The cast throws InvalidCastException if cfc is any other function type, so callers
            // must route only G949 calls here.
            G949_PP_ManagementUserSocket parameters = (G949_PP_ManagementUserSocket)cfc;
            // Registers whose key matches no branch are skipped without error; the first matching
            // branch wins, so each register is handled once.
            foreach (var line in _registers)
            {
                if (line.Key == StringResources.GetMessage(4852))
                {
                    // Flag ids go up by 4 per branch, from 52164 to 52212, each tied to one
                    // register name.
                    SetManagementUserSocketParameter<int>(parameters, line.Key, line.Value, 52164);
                }
                else if (line.Key == StringResources.GetMessage(4855))
                {
                    SetManagementUserSocketParameter<int>(parameters, line.Key, line.Value, 52168);
                }
                else if (line.Key == StringResources.GetMessage(2876))
                {
                    SetManagementUserSocketParameter<int>(parameters, line.Key, line.Value, 52172);
                }
                else if (line.Key == StringResources.GetMessage(9000))
                {
                    SetManagementUserSocketParameter<int>(parameters, line.Key, line.Value, 52176);
                }
                else if (line.Key == StringResources.GetMessage(9089))
                {
                    SetManagementUserSocketParameter<int>(parameters, line.Key, line.Value, 52180);
                }
                else if (line.Key == StringResources.GetMessage(9074))
                {
                    SetManagementUserSocketParameter<int>(parameters, line.Key, line.Value, 52184);
                }
                else if (line.Key == StringResources.GetMessage(9077))
                {
                    SetManagementUserSocketParameter<int>(parameters, line.Key, line.Value, 52188);
                }
                else if (line.Key == StringResources.GetMessage(9080))
                {
                    SetManagementUserSocketParameter<int>(parameters, line.Key, line.Value, 52192);
                }
                else if (line.Key == StringResources.GetMessage(9083))
                {
                    SetManagementUserSocketParameter<int>(parameters, line.Key, line.Value, 52196);
                }
                else if (line.Key == StringResources.GetMessage(9086))
                {
                    // This is the one register read as double; every other branch parses its value
                    // as int.
                    SetManagementUserSocketParameter<double>(parameters, line.Key, line.Value, 52200);
                }
                else if (line.Key == StringResources.GetMessage(9092))
                {
                    SetManagementUserSocketParameter<int>(parameters, line.Key, line.Value, 52204);
                }
                else if (line.Key == StringResources.GetMessage(2879))
                {
                    SetManagementUserSocketParameter<int>(parameters, line.Key, line.Value, 52208);
                }
                else if (line.Key == StringResources.GetMessage(2873))
                {
                    SetManagementUserSocketParameter<int>(parameters, line.Key, line.Value, 52212);
                }
            }
        }

        /// <summary>
        /// T picks the type GetFunctionParameter converts the value to, so a wrong T changes how
        /// the register text is read.
        /// </summary>
        private void SetManagementUserSocketParameter<T>(G949_PP_ManagementUserSocket parameters, string registerName, List<SyntaxAnalyserCodeElement> elements, int flagId)
        {
            // Only the first element of the register is used; an empty list makes First throw
            // InvalidOperationException.
            ParameterSetter.SetParameter(DateRange.AsCycle(parameters), registerName,
                                         GetFunctionParameter<T>(registerName, ParameterValueWrapper.Wrap(elements.First())));
            // The flag goes on the same first element, set to true when the embedded integer for
            // flagId is nonzero.
            BothHolder63.SetFlag(elements.First(), EmbeddedDataReader.GetInt(flagId) != 0);
        }
    }
}
