/*
 * Extends RoleTypes with a check for the User role.
 */
namespace ELVATEC.Base.Enums
{
    public static class RoleTypesExtension
    {
        public static bool IsDomainUser(this RoleTypes roleType)
        {
            // Any other value, including undefined enum values, returns false.
            if (roleType == RoleTypes.User) { return true; }
            else { return false; }
        }
    }
}
