/*
 * Output formats; Csv is the only member, so it is also the default.
 */
namespace TISIS.i40.ViewModel.Writers
{
    public enum EnumOutputType
    {
        Csv
    }
}
