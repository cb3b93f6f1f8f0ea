using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;

namespace ELVATEC.Base.Helpers
{
    public static class SQLHelper
    {
        public static void AddParameter(string name, SqlDbType type, object value, List<SqlParameter> parameters)
        {
            SqlParameter parameter = new SqlParameter();
            parameter.ParameterName = name;
            parameter.SqlDbType = type;
            parameter.Direction = ParameterDirection.Input;
            parameter.Value = value;

            parameters.Add(parameter);
        }

    }    
}
