/*
 * Text box that pushes its Text binding to the source when Enter is pressed, whatever the
 * binding's update trigger.
 */
using System.Windows.Input; 
using System.Windows.Controls;

namespace Obnotec.TISIS.Common.Controls.ColorPicker
{
    public class BindOnEnterTextBox : TextBox
    {
        protected override void OnKeyDown( KeyEventArgs e )
        {
            base.OnKeyDown( e );

            if( e.Key == Key.Enter )
            {
                var binding = this.GetBindingExpression( TextProperty );

                // A text box with no binding has nothing to push.
                if( binding != null )
                    binding.UpdateSource( );
            }
        }
    }
}
