using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

namespace Obnotec.TISIS.Controls.ColorPicker
{
    /// <summary>
    /// TextBox updating the bound value only by pressing Enter.
    /// </summary>
    public class BindOnEnterTextBox : TextBox
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BindOnEnterTextBox"/> class.
        /// </summary>
        public BindOnEnterTextBox()
        { }

        /// <summary>
        /// Called when a key is down.
        /// </summary>
        /// <param name="e">The <see cref="System.Windows.Input.KeyEventArgs" /> instance containing the event data.</param>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            // The base handler runs first so normal TextBox key handling still happens before the
            // source is updated.
            base.OnKeyDown(e);
            if (e.Key == Key.Return)
            {
                // Null when Text has no binding, so Enter then does nothing.
                BindingExpression bind = GetBindingExpression(TextProperty);
                bind?.UpdateSource();
            }
        }
    }
}
