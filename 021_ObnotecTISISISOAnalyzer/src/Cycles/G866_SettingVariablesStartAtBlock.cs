/*
 * Applies per-channel variable presets when interpretation reaches the G866 start-at-block cycle.
 * The XML settings file at the configured difference-variable path is read into a list. The first
 * entry whose ChannelHeadYpe equals the current channel supplies four groups of variables. Those
 * groups are written in a fixed order: R values and plain variables on the function's
 * interpretation data, then R values and EEPROM values on that channel's data. If the file is
 * absent or no entry matches, the cycle changes nothing.
 */
namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    using Obnotec.TISIS.Common.DifferenceVariable;
    using Obnotec.TISIS.Common.PathConfiguration;
    using Obnotec.TISIS.ISOAnalyzer.Functions;
    using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
    using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;
    using Obnotec.TISIS.ISOAnalyzer.Macros;
    using Obnotec.TISIS.ISOAnalyzer.Resources;
    using Obnotec.ISIS.ISOAnalyzer.Data;
    using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
    using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Xml.Serialization;

    /// <summary>
    /// Clase para la interpretación del ciclo de usuario G866 (Define el punto de inicio DIF).
    /// </summary>
    [Function(HelpIdent = "G866")]
    public class G866_SettingVariablesStartAtBlock : MacroFunctionBase
    {
        #region Constructors

        public G866_SettingVariablesStartAtBlock()
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// Each call builds a new instance bound to the given code element, so state from one
        /// interpreted call never leaks into another.
        /// </summary>
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            var cycle = new G866_SettingVariablesStartAtBlock();
            cycle.Initialize(_FunctionCodeElement);
            return cycle;
        }

        protected override void InterpreteFunction()
        {
            // The path comes from the shared configuration singleton, so every G866 call reads the
            // same file.
            string settingFile = ConfigurationPaths.Instance[EnumConfigurationPath.DifferenceVariablesSetting];

            // A missing file is not an error here; the cycle simply has no effect.
            if (File.Exists(settingFile))
            {
                List<DifferenceVariableSetting> settings;

                XmlSerializer serializer = new XmlSerializer(typeof(List<DifferenceVariableSetting>));
                // The using block closes the reader even when deserialization fails. A malformed
                // file makes Deserialize throw, and that exception propagates out of the cycle
                // uncaught.
                using (StreamReader reader = new StreamReader(settingFile))
                {
                    settings = (List<DifferenceVariableSetting>)serializer.Deserialize(reader);
                }

                // If several entries share a channel, only the first in file order is used.
                var setting = settings.FirstOrDefault(z => z.ChannelHeadYpe == this.getInterpretationData().Channel);
                if (setting != null)
                {
                    // The channel's own data object is fetched once and reused by the third and
                    // fourth loops. The first two loops write through getInterpretationData()
                    // instead.
                    InterpretationDataChannel interpretationData = this.getInterpretationData().Interpretation.InterpretationDataChannel(this.getInterpretationData().Channel);

                    foreach (var variable in setting.StartAtBlockVariables)
                    {
                        // Each entry's name and value are wrapped in a VariableValue before being
                        // handed to Set_R.
                        VariableValue value = VariableValue.NewValue(variable.Variable, variable.Value);
                        this.getInterpretationData().Set_R(value);
                    }

                    foreach (var variable in setting.StartAtBlockGlobalVariables)
                    {
                        // Unlike the other groups, these are set by name and value directly,
                        // without building a VariableValue.
                        this.getInterpretationData().SetVariable(variable.Variable, variable.Value);
                    }

                    foreach (var variable in setting.StartAtBlockChannelVariables)
                    {
                        VariableValue value = VariableValue.NewValue(variable.Variable, variable.Value);
                        // Same wrapping as the first group, but written to the channel data
                        // fetched above.
                        interpretationData.Set_R(value);
                    }

                    foreach (var variable in setting.StartAtBlockEEPROMVariables)
                    {
                        VariableValue value = VariableValue.NewValue(variable.Variable, variable.Value);
                        // The EEPROM setter on the channel data receives these values.
                        interpretationData.Set_EEPROM(value);
                    }
                }
            }
        }

        #endregion
    }
}
