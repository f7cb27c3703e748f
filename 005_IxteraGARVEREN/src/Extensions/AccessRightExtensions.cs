/*
 * Answers permission questions on an AccessRight by comparing its Value with fixed thresholds. Any
 * higher value therefore implies each lower right.
 */
using Ixtera.GARVEREN.Security;

namespace Ixtera.GARVEREN.Extensions
{
    /// <summary>
    /// Provides checks on <see cref="AccessRight"/> values.
    /// </summary>
    public static class AccessRightExtensions
    {
        /// <summary>
        /// Determines whether the access rights allow adding.
        /// </summary>
        public static bool CanAdd(this AccessRight accessRights)
        {
            // Example: a Value of 6 passes CanAdd, CanEdit and CanRead but not CanDelete; 9 passes
            // all four checks.
            return accessRights.Value >= 4;
        }

        /// <summary>
        /// Returns the threshold that CanAdd compares against; the instance is not read. The other
        /// Value methods follow the same pattern.
        /// </summary>
        public static int CanAddValue(this AccessRight accessRights)
        {
            return 4;
        }

        /// <summary>
        /// Determines whether the access rights allow deleting.
        /// </summary>
        public static bool CanDelete(this AccessRight accessRights)
        {
            return accessRights.Value >= 8;
        }

        public static int CanDeleteValue(this AccessRight accessRights)
        {
            return 8;
        }

        /// <summary>
        /// Determines whether the access rights allow editing.
        /// </summary>
        public static bool CanEdit(this AccessRight accessRights)
        {
            return accessRights.Value >= 2;
        }

        public static int CanEditValue(this AccessRight accessRights)
        {
            return 2;
        }

        /// <summary>
        /// Determines whether the access rights allow reading.
        /// </summary>
        public static bool CanRead(this AccessRight accessRights)
        {
            // Any positive Value grants reading; zero and negative values do not.
            return accessRights.Value > 0;
        }
    }
}
