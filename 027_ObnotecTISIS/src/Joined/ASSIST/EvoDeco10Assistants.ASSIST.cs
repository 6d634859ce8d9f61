// The EvoDECO 10 hobbing and polygon mode assistants: the steps their constructors name and the
// modes whose short values they write. The parameter list is built by the ISOAssistantBase constructor;
// CreateParameters reads the programmed values into it, InitializeParameters() fills the choice lists.
// The enum values are the written short codes in declaration order (their source codes are not in the code).
using ISOTextEditor;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;

namespace Obnotec.TISIS.ISOAssistant
{
    public abstract partial class ISOAssistantBase
    {
        /// <summary>The parameter list stands from the constructor: the view is told to show it.</summary>
        protected void CreateAssistantParameters()
        {
            OnPropertyChanged("Parameters");
        }

        /// <summary>Tells the view (presenter) that the assistant's name and parameters stand.</summary>
        protected void InitPresenter()
        {
            OnPropertyChanged(null);
        }

        /// <summary>Reads the values programmed for the function into the parameters.</summary>
        protected void CreateParameters(IFunction _Function, ProgramEditor _ProgramEditor)
        {
            InitializeValue(_Function, _ProgramEditor);
        }
    }
}

namespace Obnotec.TISIS.ISOAssistant.Assistants.EvoDECO10_10
{
    /// <summary>Hobbing method (E_HOBBING_METHOD).</summary>
    public enum EnumHobbingMethod : short
    {
        ND,
        D_Left
    }

    /// <summary>Hobbing direction relative to the part (E_HOBBING_CONCORDANCE); empty = not set.</summary>
    public enum EnumHobbingConcordance : short
    {
        Same = 1,
        Opossed = 2
    }

    /// <summary>Polygon cutting mode (E_POLY_CUTTING_MODE).</summary>
    public enum EnumCuttingMode : short
    {
        ND,
        Rough_Compressed
    }

    /// <summary>Polygon tool rotation (E_POLY_TOOL_ROT); empty = not set.</summary>
    public enum EnumToolRotation : short
    {
        Right = 1,
        Left = 2
    }

    public partial class HobbingModeAssistantEvoDeco10
    {
        /// <summary>Fills the choice lists of the hobbing method and concordance.</summary>
        private void InitializeParameters()
        {
            SetActiveModeType();
            SetToolRotationType();
        }
    }

    public partial class PolygonFunctionAssistantEvoDeco10
    {
        /// <summary>Fills the choice lists of the cutting mode and tool rotation.</summary>
        private void InitializeParameters()
        {
            SetActiveModeType();
            SetToolRotationType();
        }
    }
}
