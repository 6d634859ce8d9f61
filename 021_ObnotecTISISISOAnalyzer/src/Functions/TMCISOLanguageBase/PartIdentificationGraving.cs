/*
 * Declares a part identification graving function built on SimpleFunction, whose inputs are
 * fourteen typed parameters, each kept in a private field and exposed through a property that
 * carries display metadata. The constructor creates every parameter with a label looked up in the
 * string resource table by numeric id. Field initializers fill ten numeric defaults from embedded
 * data before the constructor body runs. The attributes on the properties give each parameter its
 * line order, optional flag, unit type, help image and resource keys.
 */
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using System.Windows;
using Singletons;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase
{
    [Function(Name = "ISOAnalyzerPartIdentificationGravingName")]
    public partial class PartIdentificationGraving : SimpleFunction
    {
        /// <summary>
        /// Backing fields for the fourteen parameter properties. The constructor fills them through
        /// the property setters, and any caller can later swap in a whole new parameter object the
        /// same way.
        /// </summary>
        private FunctionParameter<int> dataTypeParameter;
        private FunctionParameter<int> gravingTypeParameter;
        private FunctionParameter<double> spindlePositionParameter;
        private FunctionParameter<int> numberDirectionParameter;
        private FunctionParameter<double> feedForDepthParameter;
        private FunctionParameter<double> gravingFeedParameter;
        private FunctionParameter<double> numberHeightParameter;
        private FunctionParameter<double> numberWidthParameter;
        private FunctionParameter<int> mirrorModeParameter;
        private FunctionParameter<int> machiningModeParameter;
        private FunctionParameter<double> gravingDepthParameter;
        private FunctionParameter<double> positionXParameter;
        private FunctionParameter<double> positionYParameter;
        private FunctionParameter<double> positionZParameter;
        /// <summary>
        /// These doubles and ints have no initializer, so each starts at 0 until something assigns
        /// it.
        /// </summary>
        private double InitialDiameter;
        private double auxDouble2;
        private double auxDouble3;
        private double auxDouble4;
        private int auxInt1;
        private int GravingMode;
        private int auxInt3;
        private double auxDouble5;
        private double auxDouble6;
        private double DiameterDecrement;
        private double auxDouble8;
        private double auxDouble9;
        private int auxInt4;
        private int auxInt5;
        private int auxInt6;
        private int auxInt7;
        private int auxInt8;
        private int auxInt9;
        private int auxInt10;
        private int auxInt11;
        private double RetractDistance;
        private double AccumulatedDepth;
        /// <summary>
        /// Field initializers run before the constructor body, so these values are already set when
        /// the parameters are built. The arguments step by 8 between doubles (104988, 104996, …
        /// 105036), the byte size of a double. Inserting a value here means shifting every later
        /// argument.
        /// </summary>
        private double Multiplier = EmbeddedDataReader.ReadDouble(104988);
        private double defaultDouble2 = EmbeddedDataReader.ReadDouble(104996);
        private double defaultDouble3 = EmbeddedDataReader.ReadDouble(105004);
        private double defaultDouble4 = EmbeddedDataReader.ReadDouble(105012);
        private double defaultDouble5 = EmbeddedDataReader.ReadDouble(105020);
        private double FeedRate = EmbeddedDataReader.ReadDouble(105028);
        private double defaultDouble7 = EmbeddedDataReader.ReadDouble(105036);
        /// <summary>
        /// The int arguments continue from where the doubles end (105036 + 8 = 105044) and step by
        /// 4, the byte size of an int.
        /// </summary>
        private int defaultInt1 = EmbeddedDataReader.ReadInt32(105044);
        private int defaultInt2 = EmbeddedDataReader.ReadInt32(105048);
        private int defaultInt3 = EmbeddedDataReader.ReadInt32(105052);

        /// <summary>
        /// Each new instance reads its fourteen labels from StringResources afresh. No label is
        /// shared between instances.
        /// </summary>
        public PartIdentificationGraving()
        {
            // The resource ids are independent of the parameter order. For example, PositionX uses
            // 2879 while PositionY uses the lower 2873. Changing an id changes only that
            // parameter's label.
            DataType = new FunctionParameter<int>(StringResources.ReadString(4852));
            GravingType = new FunctionParameter<int>(StringResources.ReadString(4855));
            SpindlePosition = new FunctionParameter<double>(StringResources.ReadString(2876));
            NumberDirection = new FunctionParameter<int>(StringResources.ReadString(9000));
            FeedForDepth = new FunctionParameter<double>(StringResources.ReadString(9089));
            GravingFeed = new FunctionParameter<double>(StringResources.ReadString(8338));
            NumberHeight = new FunctionParameter<double>(StringResources.ReadString(9074));
            NumberWidth = new FunctionParameter<double>(StringResources.ReadString(9083));
            MirrorMode = new FunctionParameter<int>(StringResources.ReadString(9080));
            MachiningMode = new FunctionParameter<int>(StringResources.ReadString(7801));
            GravingDepth = new FunctionParameter<double>(StringResources.ReadString(9098));
            PositionX = new FunctionParameter<double>(StringResources.ReadString(2879));
            PositionY = new FunctionParameter<double>(StringResources.ReadString(2873));
            PositionZ = new FunctionParameter<double>(StringResources.ReadString(3165));
        }

        /// <summary>
        /// LineOrder runs from 1 to 14 in declaration order. DataType is one of the four parameters
        /// without IsOptional, together with GravingType, GravingFeed and GravingDepth.
        /// </summary>
        [FunctionParameter(Description = "ISOAnalyzerPartIdentificationDataTypeDescription", LineOrder = 1, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G989_A_ISO.png", Name = "ISOAnalyzerPartIdentificationDataType")]
        public FunctionParameter<int> DataType { get { return dataTypeParameter; } set { dataTypeParameter = value; } }
        /// <summary>
        /// Like DataType, this int parameter declares no UnitType. Only the double parameters carry
        /// one.
        /// </summary>
        [FunctionParameter(Description = "ISOAnalyzerPartIdentificationGravingTypeDescription", LineOrder = 2, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G989_B_ISO.png", Name = "ISOAnalyzerPartIdentificationGravingType")]
        public FunctionParameter<int> GravingType { get { return gravingTypeParameter; } set { gravingTypeParameter = value; } }
        /// <summary>
        /// SpindlePosition is the only parameter typed as an angle, and it is optional.
        /// </summary>
        [FunctionParameter(LineOrder = 3, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G989_C_ISO.png", UnitType = EnumUnitType.Angle, IsOptional = true, Name = "ISOAnalyzerPartIdentificationSpindlePosition")]
        public FunctionParameter<double> SpindlePosition { get { return spindlePositionParameter; } set { spindlePositionParameter = value; } }
        [FunctionParameter(LineOrder = 4, Description = "ISOAnalyzerPartIdentificationNumberDirectionDescription", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G989_D_ISO.png", IsOptional = true, Name = "ISOAnalyzerPartIdentificationNumberDirection")]
        public FunctionParameter<int> NumberDirection { get { return numberDirectionParameter; } set { numberDirectionParameter = value; } }
        /// <summary>
        /// The attribute Name key for this property ends in ToolFeed rather than FeedForDepth.
        /// Searches by either name need to cover both.
        /// </summary>
        [FunctionParameter(LineOrder = 5, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G989_E_ISO.png", UnitType = EnumUnitType.Feed, IsOptional = true, Name = "ISOAnalyzerPartIdentificationToolFeed")]
        public FunctionParameter<double> FeedForDepth { get { return feedForDepthParameter; } set { feedForDepthParameter = value; } }
        /// <summary>
        /// GravingFeed is required, unlike FeedForDepth, although both use the Feed unit type.
        /// </summary>
        [FunctionParameter(Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G989_F_ISO.png", LineOrder = 6, UnitType = EnumUnitType.Feed, Name = "ISOAnalyzerPartIdentificationGravingFeed")]
        public FunctionParameter<double> GravingFeed { get { return gravingFeedParameter; } set { gravingFeedParameter = value; } }
        /// <summary>
        /// NumberHeight and NumberWidth are optional lengths at line orders 7 and 8.
        /// </summary>
        [FunctionParameter(LineOrder = 7, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G989_H_ISO.png", UnitType = EnumUnitType.Length, IsOptional = true, Name = "ISOAnalyzerPartIdentificationNumberHeight")]
        public FunctionParameter<double> NumberHeight { get { return numberHeightParameter; } set { numberHeightParameter = value; } }
        [FunctionParameter(LineOrder = 8, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G989_K_ISO.png", UnitType = EnumUnitType.Length, IsOptional = true, Name = "ISOAnalyzerPartIdentificationNumberWidth")]
        public FunctionParameter<double> NumberWidth { get { return numberWidthParameter; } set { numberWidthParameter = value; } }
        /// <summary>
        /// MirrorMode is an optional int with a description key, so it has no unit conversion.
        /// </summary>
        [FunctionParameter(LineOrder = 9, Description = "ISOAnalyzerPartIdentificationMirrorModeDescription", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G989_J_ISO.png", IsOptional = true, Name = "ISOAnalyzerPartIdentificationMirrorMode")]
        public FunctionParameter<int> MirrorMode { get { return mirrorModeParameter; } set { mirrorModeParameter = value; } }
        /// <summary>
        /// The resource keys for this property say WorkingMode while the property is named
        /// MachiningMode. Its line order is 10.
        /// </summary>
        [FunctionParameter(LineOrder = 10, Description = "ISOAnalyzerPartIdentificationWorkingModeDescription", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G989_M_ISO.png", IsOptional = true, Name = "ISOAnalyzerPartIdentificationWorkingMode")]
        public FunctionParameter<int> MachiningMode { get { return machiningModeParameter; } set { machiningModeParameter = value; } }
        /// <summary>
        /// GravingDepth is the last required parameter and the only required length. Its value
        /// comes in with the Length unit type.
        /// </summary>
        [FunctionParameter(LineOrder = 11, Description = "ISOAnalyzerPartIdentificationGravingDepthDescription", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G989_Q_ISO.png", UnitType = EnumUnitType.Length, Name = "ISOAnalyzerPartIdentificationGravingDepth")]
        public FunctionParameter<double> GravingDepth { get { return gravingDepthParameter; } set { gravingDepthParameter = value; } }
        /// <summary>
        /// PositionX, PositionY and PositionZ are optional lengths at line orders 12, 13 and 14.
        /// Their labels come from resource ids 2879, 2873 and 3165 in the constructor.
        /// </summary>
        [FunctionParameter(LineOrder = 12, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G989_X_ISO.png", UnitType = EnumUnitType.Length, IsOptional = true, Name = "ISOAnalyzerPartIdentificationPositionX")]
        public FunctionParameter<double> PositionX { get { return positionXParameter; } set { positionXParameter = value; } }
        [FunctionParameter(LineOrder = 13, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G989_Y_ISO.png", UnitType = EnumUnitType.Length, IsOptional = true, Name = "ISOAnalyzerPartIdentificationPositionY")]
        public FunctionParameter<double> PositionY { get { return positionYParameter; } set { positionYParameter = value; } }
        /// <summary>
        /// PositionZ closes the list at line order 14. A new parameter needs its own field,
        /// constructor line and attribute with the next LineOrder.
        /// </summary>
        [FunctionParameter(LineOrder = 14, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G989_Z_ISO.png", UnitType = EnumUnitType.Length, IsOptional = true, Name = "ISOAnalyzerPartIdentificationPositionZ")]
        public FunctionParameter<double> PositionZ { get { return positionZParameter; } set { positionZParameter = value; } }
    }
}
