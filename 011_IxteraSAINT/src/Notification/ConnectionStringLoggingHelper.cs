using System.Data.SqlClient;

namespace Ixtera.SAINT.Notification
{
    /// <summary>
    /// Makes a SQL Server connection string fit for the log: the password is replaced by asterisks.
    /// </summary>
    internal static class ConnectionStringLoggingHelper
    {
        public static string GetMaskedSqlServerConnectionString(string connectionString)
        {
            var builder = new SqlConnectionStringBuilder(connectionString);
            if (!string.IsNullOrEmpty(builder.Password))
            {
                builder.Password = "*****";
            }

            return builder.ConnectionString;
        }
    }
}
