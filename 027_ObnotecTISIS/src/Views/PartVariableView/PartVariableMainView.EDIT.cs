// The DNC page the view adds for a PTO document.
using System.Collections.ObjectModel;
using System.Linq;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Controls.PartVariable.Dnc;

namespace Obnotec.TISIS.Views.PartVariableView
{
	public partial class PartVariableMainView
	{
		private DncPartVariableControl DncPartVariable = new DncPartVariableControl();
	}
}

namespace Obnotec.TISIS.Views.PartVariableView
{
	public partial class PartVariableMainView
	{
		/// <summary>Opens the dialog editing the document's dialog-input variables; returns it once closed.</summary>
		public Obnotec.TISIS.Controls.PartVariable.InputDialog.EditInputDialogWindow OpenEditInputDialog()
		{
			var dialog = new Obnotec.TISIS.Controls.PartVariable.InputDialog.EditInputDialogWindow(
				new ObservableCollection<PartVariableValue>(Document.Project.PartVariables.Where(_V => _V.HasDialogInput)));
			dialog.Owner = System.Windows.Application.Current?.MainWindow;
			dialog.ShowDialog();
			return dialog;
		}
	}
}
