/*
 * Declares three FeaturesManagementBase subclasses whose constructors each read two embedded
 * 32-bit values and turn each into a flag that is true only when nonzero. Both TW classes set
 * HasInstructionGuideBush and HasInstructionHeadStroke. FeaturesManagementSwissDT26_5 sets
 * LimitedAxisDirection in place of the guide bush flag, so it leaves that flag at whatever the
 * base class gives it.
 */
using Singletons;

namespace Obnotec.TISIS.ISOAnalyzer.Data.Features.SwissDT26_5
{
    public class FeaturesManagementSwissDTNCE26_5TW : FeaturesManagementBase
    {
        public FeaturesManagementSwissDTNCE26_5TW()
        {
            this.HasInstructionGuideBush = (EmbeddedDataReader.ReadInt32(86024) != 0);
            this.HasInstructionHeadStroke = (EmbeddedDataReader.ReadInt32(86028) != 0);
        }
    }



    public class FeaturesManagementSwissDT26_5TW : FeaturesManagementBase
    {
        public FeaturesManagementSwissDT26_5TW()
        {
            this.HasInstructionGuideBush = (EmbeddedDataReader.ReadInt32(86032) != 0);
            this.HasInstructionHeadStroke = (EmbeddedDataReader.ReadInt32(86036) != 0);
        }
    }


    public class FeaturesManagementSwissDT26_5 : FeaturesManagementBase
    {
        public FeaturesManagementSwissDT26_5()
        {   
            this.LimitedAxisDirection = (EmbeddedDataReader.ReadInt32(86040) != 0);
            this.HasInstructionHeadStroke = (EmbeddedDataReader.ReadInt32(86044) != 0);
        }
    }



}
