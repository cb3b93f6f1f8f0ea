/*
 * Creates an input parameter from the Npgsql provider factory, takes its DbType from a temporary
 * SqlParameter, and appends the parameter to the caller's list.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using System.Data.Common;

namespace ELVATEC.Base.Helpers
{
    public static class SQLHelper
    {
        public static void AddParameter(string name, SqlDbType type, object value, List<DbParameter> parameters)
        {
            // GetFactory throws ArgumentException unless a provider is registered under the
            // invariant name Npgsql.
            DbParameter parameter = DbProviderFactories.GetFactory("Npgsql").CreateParameter();
            parameter.ParameterName = name;
            // Setting SqlDbType on a SqlParameter sets its matching DbType, for example NVarChar
            // becomes String.
            parameter.DbType = new SqlParameter { SqlDbType = type }.DbType;
            parameter.Direction = ParameterDirection.Input;
            parameter.Value = value;

            parameters.Add(parameter);
        }

    }    
}
