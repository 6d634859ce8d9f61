/*
 * Declares what a main client control offers: creating a floating window.
 */
namespace LanbeNor.Client
{
    public interface IMainClientControl
    {
        void CreateFloatingWindow();
    }
}
