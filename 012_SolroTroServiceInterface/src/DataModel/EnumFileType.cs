/*
 * File kinds numbered 0 to 4, with INVALID, JPEG and PNG following PDF.
 */
namespace SolroTro.ServiceInterface.DataModel
{
    public enum EnumFileType
    {
        Image,
        PDF,
        INVALID, JPEG, PNG
    }
}
