// The names the edition view's licence and load handlers use: the view's
// controller (its main view-model), the re-initialisation of a view with it, and the program edition
// (the view's ISO program editor, whose channel editors get the coordinate display setting).
using ISOTextEditor;

namespace Obnotec.TISIS.Views.EditionView
{
    public partial class EditionMainView
    {
        /// <summary>The controller of the view: its main view-model.</summary>
        private MainViewModel Controller
        {
            get { return viewModel; }
        }

        /// <summary>The view's ISO program editor.</summary>
        private ISOProgramEditor programEdition
        {
            get { return programEditor; }
        }

        /// <summary>Initializes the view with the controller (main view-model).</summary>
        private static void Initialize(EditionMainView _View, MainViewModel _Controller)
        {
            _View.Initialize(_Controller);
        }
    }
}
