/*
 * Enumerates the named permissions, one value each; values are implicit, so CreateCustomerSupport
 * is 0.
 */
namespace ArticleEditor.Authorization
{
    public enum EnumPermissions
    {
        CreateCustomerSupport,
        CreateObnotecSupport,
        ShowLocations,
        Save,
        ImportThp,
        ExportThp,
        ChangeRole,
        ChangeToolHolderType,
        ShowMultilingualToolHolderData,
    }
}
