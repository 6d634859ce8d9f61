/*
 * Enumerates three user roles; values are implicit, so Customer is 0.
 */
namespace ArticleEditor.Authorization
{
    public enum EnumRoles
    {
        Customer,
        SoftwareEngineer,
        MechanicalEngineer,
    }
}
