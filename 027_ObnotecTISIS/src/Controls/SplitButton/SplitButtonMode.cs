/*
 * Names the three modes a split button can take: Split, Dropdown, Button.
 */
namespace Obnotec.TISIS.Controls.SplitButton
{
    public enum SplitButtonMode
    {
        Split = 0,
        Dropdown = 1,
        Button = 2,
    }
}
