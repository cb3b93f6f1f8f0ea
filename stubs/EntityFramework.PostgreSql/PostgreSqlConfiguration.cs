// Stand-in for an EF6 provider for PostgreSQL: the same registrations as the config lines (provider services and
// Npgsql's factory under "Npgsql"), for a process whose config file cannot carry them:
// DbConfiguration.SetConfiguration(new PostgreSqlConfiguration()) before the first context, or
// <entityFramework codeConfigurationType="EntityFramework.PostgreSql.PostgreSqlConfiguration, EntityFramework.PostgreSql">.
using System.Data.Entity;
using Npgsql;

namespace EntityFramework.PostgreSql
{
    /// <summary>
    /// Code-based EF6 configuration for PostgreSQL through Npgsql.
    /// </summary>
    public class PostgreSqlConfiguration : DbConfiguration
    {
        public PostgreSqlConfiguration()
        {
            SetProviderServices("Npgsql", PostgreSqlProviderServices.Instance);
            SetProviderFactory("Npgsql", NpgsqlFactory.Instance);
        }
    }
}
