/*
 * Copies named parameters from a parsed sentence into the VariableInitializationCut object behind
 * the given function, then fills in defaults. The sentence maps each parameter key to its list of
 * code elements. Only keys that match one of ten resource strings are used, and each one fills its
 * own property. Afterwards, every property whose matching Position property does not hold a number
 * gets a default built from the same resource string, so the object ends up with a value in all
 * ten properties.
 */
namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT26_6
{
    // the function classes of the Functions.TMCISOLanguageBase namespace (the TMCISOLanguageBase language class would hide it)
    using TMCISOLanguageBase = Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase;
    using System.Collections.Generic;
    using System.Linq;
    using Singletons;
    using Obnotec.TISIS.ISOAnalyzer.Functions;
    using Obnotec.TISIS.ISOAnalyzer.Data;
    using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;

    public partial class SwissDT26_6NCEISO : ISOFanucTypeA
    {
        /// <summary>
        /// Carga los parametros del les ecuaciones de corte
        /// </summary>
        private void LoadFunctionParameters(IInterpretableFunction program, IDictionary<string, List<SyntaxAnalyserCodeElement>> neIsoSentence, ProgramContext context)
        {
            // The explicit cast throws InvalidCastException when the function is any other type,
            // so this method only suits functions of that type. The context argument is not read
            // here.
            var vic = (TMCISOLanguageBase.VariableInitializationCut)program; // variables cortes

            // Dictionary keys are unique, so each branch runs at most once per call. Keys that
            // match none of the ten strings are skipped without error.
            foreach (var par in neIsoSentence)
            {
                // The key is compared with a string read from StringResources, and the same index
                // is used again in the default step below. Changing an index means changing it in
                // both places.
                if (par.Key == StringResources.ReadString(4852))
                {
                    // Only the first code element is read, so any extra elements for the key are
                    // ignored. First() throws InvalidOperationException if the list for a matching
                    // key is empty. This parameter is the only one parsed as int, and all the
                    // others are parsed as double.
                    vic.MaximumCentrifugalforce = GetFunctionParameter<int>(par.Key, par.Value.First().Value); // fuerza centrifuga
                    // After the value is parsed, the same first element gets a flag whose state
                    // comes from an embedded integer, where any non-zero value means true. Each
                    // branch reads its own offset, stepping by 4 from one branch to the next.
                    BothHolder63.SetFlag(par.Value.First(), EmbeddedDataReader.ReadInt32(58944) != 0);
                }
                else if (par.Key == StringResources.ReadString(4855))
                {
                    vic.MaximumCentrifugalAccelerationPercentageValue = GetFunctionParameter<double>(par.Key, par.Value.First().Value); // aceleración centrifuga
                    BothHolder63.SetFlag(par.Value.First(), EmbeddedDataReader.ReadInt32(58948) != 0);
                }
                else if (par.Key == StringResources.ReadString(2876))
                {
                    vic.DwellTime = GetFunctionParameter<double>(par.Key, par.Value.First().Value); // tiempo de espera
                    BothHolder63.SetFlag(par.Value.First(), EmbeddedDataReader.ReadInt32(58952) != 0);
                }
                else if (par.Key == StringResources.ReadString(9000))
                {
                    vic.MaximumBarLength = GetFunctionParameter<double>(par.Key, par.Value.First().Value); // longitud máxima del material de barra fuera del husillo
                    BothHolder63.SetFlag(par.Value.First(), EmbeddedDataReader.ReadInt32(58956) != 0);
                }
                else if (par.Key == StringResources.ReadString(9089))
                {
                    vic.MinumumWorkPieceLengthBeforeCut = GetFunctionParameter<double>(par.Key, par.Value.First().Value); // longitud mínima de pieza antes de cortar
                    BothHolder63.SetFlag(par.Value.First(), EmbeddedDataReader.ReadInt32(58960) != 0);
                }
                else if (par.Key == StringResources.ReadString(8338))
                {
                    vic.PreStockDiameter = GetFunctionParameter<double>(par.Key, par.Value.First().Value); // diámetro de preparada
                    BothHolder63.SetFlag(par.Value.First(), EmbeddedDataReader.ReadInt32(58964) != 0);
                }
                else if (par.Key == StringResources.ReadString(9077))
                {
                    // The selection is parsed as a double like the measured values, not as an int
                    // like the first parameter.
                    vic.AutoCalculationSelecion = GetFunctionParameter<double>(par.Key, par.Value.First().Value); // selección autocalculación de variables
                    BothHolder63.SetFlag(par.Value.First(), EmbeddedDataReader.ReadInt32(58968) != 0);
                }
                else if (par.Key == StringResources.ReadString(9080))
                {
                    vic.TighteningTamount = GetFunctionParameter<double>(par.Key, par.Value.First().Value); // cantidad de apriete del plato
                    BothHolder63.SetFlag(par.Value.First(), EmbeddedDataReader.ReadInt32(58972) != 0);
                }
                else if (par.Key == StringResources.ReadString(9083))
                {
                    vic.GripApproachLenght = GetFunctionParameter<double>(par.Key, par.Value.First().Value); // longitud de aproximación a la garra
                    BothHolder63.SetFlag(par.Value.First(), EmbeddedDataReader.ReadInt32(58976) != 0);
                }
                else if (par.Key == StringResources.ReadString(7801))
                {
                    vic.GearSelect = GetFunctionParameter<double>(par.Key, par.Value.First().Value); // seleccionar gama plato
                    BothHolder63.SetFlag(par.Value.First(), EmbeddedDataReader.ReadInt32(58980) != 0);
                }
            }


            // Defaults depend on the Position properties, not on whether the loop found the key.
            // This first default comes from CreateDefaultToolSet on a different holder, while the
            // other nine use CreateDefaultValue.
            if (!IsNumber(vic.MaximumCentrifugalforcePosition)) vic.MaximumCentrifugalforce = InstanceHolder0774.CreateDefaultToolSet(StringResources.ReadString(4852));
            if (!IsNumber(vic.MaximumCentrifugalAccelerationPercentagePosition)) vic.MaximumCentrifugalAccelerationPercentageValue = InstanceHolder0745.CreateDefaultValue(StringResources.ReadString(4855));
            if (!IsNumber(vic.DwellTimePosition)) vic.DwellTime = InstanceHolder0745.CreateDefaultValue(StringResources.ReadString(2876));
            if (!IsNumber(vic.MaximumBarLengthPosition)) vic.MaximumBarLength = InstanceHolder0745.CreateDefaultValue(StringResources.ReadString(9000));
            if (!IsNumber(vic.MinumumWorkPieceLengthBeforeCutPosition)) vic.MinumumWorkPieceLengthBeforeCut = InstanceHolder0745.CreateDefaultValue(StringResources.ReadString(9089));
            if (!IsNumber(vic.PreStockDiameterPosition)) vic.PreStockDiameter = InstanceHolder0745.CreateDefaultValue(StringResources.ReadString(8338));
            if (!IsNumber(vic.AutoCalculationSelecionPosition)) vic.AutoCalculationSelecion = InstanceHolder0745.CreateDefaultValue(StringResources.ReadString(9077));
            if (!IsNumber(vic.TighteningTamountPosition)) vic.TighteningTamount = InstanceHolder0745.CreateDefaultValue(StringResources.ReadString(9080));
            if (!IsNumber(vic.GripApproachLenghtPosition)) vic.GripApproachLenght = InstanceHolder0745.CreateDefaultValue(StringResources.ReadString(9083));
            // This is the last default and has the same form as the lines above. A new parameter
            // needs a branch in the loop and a line here, both using the same resource index.
            if (!IsNumber(vic.GearSelectPosition)) vic.GearSelect = InstanceHolder0745.CreateDefaultValue(StringResources.ReadString(7801));
        }
    }
}
