/*
 * Permission names as dot-separated paths, each built by appending a segment to its parent
 * constant. For example, Ixtera_GARVEREN_Security_Management_Users is
 * "Ixtera.GARVEREN.Security.Management.Users".
 */
namespace Ixtera.GARVEREN.DAL
{
    public static class PermissionConsts
    {
        /// <summary>
        /// root component
        /// </summary>
        public const string Ixtera_GARVEREN = "Ixtera.GARVEREN";
        /// <summary>
        /// security component
        /// </summary>
        public const string Ixtera_GARVEREN_Security = Ixtera_GARVEREN + ".Security";
        /// <summary>
        /// configuration component
        /// </summary>
        public const string Ixtera_GARVEREN_Configuration = Ixtera_GARVEREN + ".Configuration";
        /// <summary>
        /// audit component
        /// </summary>
        public const string Ixtera_GARVEREN_Audit = Ixtera_GARVEREN + ".Audit";


        /// <summary>
        /// Being const, these are joined at compile time, so changing a parent alters every child
        /// value in code compiled against it.
        /// </summary>
        public const string Ixtera_GARVEREN_Security_Management_Users = Ixtera_GARVEREN_Security + ".Management.Users";
        public const string Ixtera_GARVEREN_Security_Management_Groups = Ixtera_GARVEREN_Security + ".Management.Groups";
        public const string Ixtera_GARVEREN_Security_Management_Permissions = Ixtera_GARVEREN_Security + ".Management.Permissions";
        public const string Ixtera_GARVEREN_Configuration_SystemConfig = Ixtera_GARVEREN_Configuration + ".SystemConfig";
        public const string Ixtera_GARVEREN_Configuration_LdapConfig = Ixtera_GARVEREN_Configuration + ".LdapConfig";
        /// <summary>
        /// Its value ends in "LDAPImport" in capitals, unlike the member name.
        /// </summary>
        public const string Ixtera_GARVEREN_Security_Management_LdapImport = Ixtera_GARVEREN_Security + ".Management.LDAPImport";
    }
}
