/*
 * Reads the two required integer parameters of the G943 macro, a bucket number and a number of
 * parts, and hands both to InstanceHolder0994.SetValue together with an execution order read from
 * embedded data. CreateInstance builds a fresh object for each code element and prepares it
 * through WarehouseBins.Initialize before any interpretation happens. InterpreteFunction runs
 * TokenHolder50 first, then ReadParameters, then SetValue, then InstanceHolder374. The two fields
 * are written only through ParameterReader.Apply, so SetValue must come after ReadParameters or it
 * would pass zeros.
 */
using Singletons;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.TISIS.ISOAnalyzer.Macros;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Functions;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    [MacroParameters(LineOrder = 1, KeyName = "A", ParameterName = "BucketNumber", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G943_A_ALL.png", Description = "ISOAnalyzerBucketNumberName", UnitType = EnumUnitType.None, IsOptional = false, ParameterType = typeof(int), Name = "ISOAnalyzerBucketNumberName")]
    [MacroParameters(LineOrder = 2, KeyName = "B", ParameterName = "NumberOfParts", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G943_B_ALL.png", Description = "ISOAnalyzerNumberOfPartsName", UnitType = EnumUnitType.None, IsOptional = false, ParameterType = typeof(int), Name = "ISOAnalyzerNumberOfPartsName")]
    [Function(HelpIdent = "G943", Name = "ISOAnalyzerG943_ManagementBucketsSelector")]
    public class G943_ManagementBucketsSelector : MacroFunctionBase
    {
        /// <summary>
        /// Written through the ref argument of ParameterReader.Apply in ReadParameters, and stays 0
        /// until that call runs.
        /// </summary>
        private int bucketNumber;
        private int numberOfParts;

        public G943_ManagementBucketsSelector()
        {
        }
        /// <summary>
        /// A new instance per code element keeps one call's parameter values from being seen by
        /// another call.
        /// </summary>
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            var newIntFunction = new G943_ManagementBucketsSelector();
            WarehouseBins.Initialize(newIntFunction, _FunctionCodeElement);
            return newIntFunction;
        }
        protected override void InterpreteFunction()
        {
            TokenHolder50.Run(this);
            ReadParameters();
            InstanceHolder0994.SetValue(this, EmbeddedDataReader.ReadInt32(193744), bucketNumber, numberOfParts, default(double?));
            InstanceHolder374.Run(this);
        }
        private void ReadParameters()
        {
            var bucketKey = StringResources.ReadString(4852);
            // Each flag is true exactly when its embedded integer is non-zero, so these nullable
            // flags are never null here.
            bool? bucketFirstFlag = EmbeddedDataReader.ReadInt32(193748) != 0;
            bool? bucketSecondFlag = EmbeddedDataReader.ReadInt32(193752) != 0;
            double? firstLimit = null;
            // Both limits start as null and are handed to Sentinel114.Assign by reference along
            // with an embedded integer.
            Sentinel114.Assign(ref firstLimit, EmbeddedDataReader.ReadInt32(193756));
            double? secondLimit = null;
            Sentinel114.Assign(ref secondLimit, EmbeddedDataReader.ReadInt32(193760));
            // The argument before the two limits is always null for this parameter.
            ParameterReader.Apply(this, ref bucketNumber, bucketKey, bucketFirstFlag, bucketSecondFlag, default(double?), firstLimit, secondLimit);

            var partsKey = StringResources.ReadString(4855);
            bool? partsFirstFlag = EmbeddedDataReader.ReadInt32(193764) != 0;
            bool? partsSecondFlag = EmbeddedDataReader.ReadInt32(193768) != 0;
            // The limit variables are reused for the second parameter; secondLimit now gets an
            // embedded double and is passed in the slot firstLimit held in the first Apply call.
            Sentinel114.Assign(ref secondLimit, EmbeddedDataReader.ReadDouble(193772));
            Sentinel114.Assign(ref firstLimit, EmbeddedDataReader.ReadInt32(193780));
            ParameterReader.Apply(this, ref numberOfParts, partsKey, partsFirstFlag, partsSecondFlag, default(double?), secondLimit, firstLimit);
        }
    }
}
