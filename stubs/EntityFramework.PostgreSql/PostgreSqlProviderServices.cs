// Stand-in for an EF6 provider for PostgreSQL (none is served): the DbProviderServices that EF6 finds for the
// provider invariant name "Npgsql" (config: <provider invariantName="Npgsql" type="EntityFramework.PostgreSql.PostgreSqlProviderServices, EntityFramework.PostgreSql"/>).
// Commands are Npgsql commands; their SQL comes from SqlGenerator.
using System;
using System.Data.Common;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.Entity.Core.Metadata.Edm;
using Npgsql;

namespace EntityFramework.PostgreSql
{
    /// <summary>
    /// EF6 provider services over Npgsql.
    /// </summary>
    public sealed class PostgreSqlProviderServices : DbProviderServices
    {
        /// <summary>
        /// The instance EF6 reads from the type named in the config.
        /// </summary>
        public static readonly PostgreSqlProviderServices Instance = new PostgreSqlProviderServices();

        protected override DbCommandDefinition CreateDbCommandDefinition(DbProviderManifest providerManifest, DbCommandTree commandTree)
        {
            NpgsqlCommand command = SqlGenerator.CreateCommand(commandTree);
            return new CommandDefinition(command);
        }

        /// <summary>
        /// Hands EF a fresh copy of the prepared command each time.
        /// </summary>
        private sealed class CommandDefinition : DbCommandDefinition
        {
            private readonly NpgsqlCommand _prototype;

            public CommandDefinition(NpgsqlCommand prototype)
            {
                _prototype = prototype;
            }

            public override DbCommand CreateCommand()
            {
                return _prototype.Clone();
            }
        }

        protected override string GetDbProviderManifestToken(DbConnection connection)
        {
            // A fixed token whatever the server version, and GetDbProviderManifest ignores it. A
            // full provider derives the token from the server.
            return "15";
        }

        protected override DbProviderManifest GetDbProviderManifest(string manifestToken)
        {
            return new PostgreSqlProviderManifest();
        }

        /// <summary>
        /// The database exists when a connection to it opens (the schema comes from db/schema.sql, never from EF).
        /// </summary>
        protected override bool DbDatabaseExists(DbConnection connection, int? commandTimeout, StoreItemCollection storeItemCollection)
        {
            bool wasOpen = connection.State == System.Data.ConnectionState.Open;
            try
            {
                if (!wasOpen)
                {
                    connection.Open();
                }
                return true;
            }
            catch (NpgsqlException)
            {
                return false;
            }
            finally
            {
                if (!wasOpen)
                {
                    connection.Close();
                }
            }
        }
    }
}
