/*
 * Reads file-and-folder records, either as an upward chain of ancestors through the entity context
 * or as a folder's subtree through a raw recursive SQL query. GetParents works from the
 * repository's shared context and recurses one row per level. GetPositions opens its own Entities
 * instance, connection and command, and releases them before returning the collected rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PostSharp.Patterns.Diagnostics;
using ELVATEC.Data;
using System.Data.SqlClient;
using System.Data;
using System.Data.Common;
using ELVATEC.Base.Helpers;
using telnorix.EntityBase.Common;

namespace ELVATEC.Data
{
    public class FileAndFolderRepository : GenericRepository<FileAndFolder>
    {
        public FileAndFolderRepository(Entities context)
            : base(context)
        {
        }

        /// <summary>
        /// Fills parentsList from the top down by adding each row at the front and then recursing
        /// on its parent. For example, with rows 7→4→1 and row 1 having parent 0, calling it with 7
        /// yields [4, 7]. The row whose parent id is 0 is never added.
        /// </summary>
        [Log]
        public void GetParents(int childID, ref LinkedList<FileAndFolder> parentsList)
        {
            FileAndFolder parent = _context.FilesAndFolders.Where(x => x.tff_key == childID).FirstOrDefault();
            if (parent != null && parent.tff_parent_id != 0)
            {
                parentsList.AddFirst(parent);
                if (parent.tff_parent_id != 0)
                {
                    GetParents(parent.tff_parent_id, ref parentsList);
                }
            }

        }

        [Log]
        public IList<BaseEntityObject> GetPositions(int folderId)
        {
            List<BaseEntityObject> list = new List<BaseEntityObject>();

            // Used when no EntitySQLCommandTimeout value is configured.
            int timeoutDefaultValue = 300;
            int timeout = SystemConfigVarValue.Get(ELVATEC.Base.Enums.SysConfigTypes.EntitySQLCommandTimeout, timeoutDefaultValue);

            using (Entities entities = new Entities())
            {
                DbConnection conn = entities.Database.Connection;
                DbCommand cmd = conn.CreateCommand();
                cmd.CommandType = CommandType.Text;
                cmd.CommandTimeout = timeout;
                cmd.Connection = conn;

                conn.Open();


                List<DbParameter> param = new List<DbParameter>();
                ELVATEC.Base.Helpers.SQLHelper.AddParameter("@folderId", System.Data.SqlDbType.Int, folderId, param);

                DbDataReader dataReader = null;

                try
                {

                    // The anchor row is the folder itself at generation 0. Each recursive step
                    // adds type-2 children and appends their names to the path with a backslash,
                    // so a child "A" of folder "Root" gets "Root\A" at generation 1. Sorting by
                    // this path lists each branch after its parent.
                    string sql = @"
with recursive n(tff_key, tff_parent_id, GENERATION, hierarchy) as (

select tff_key, tff_parent_id,0, cast(tff_name as varchar(255)) hierarchy
from t_files_and_folders
where tff_key=@folderId 

union all

select nplus1.tff_key, nplus1.tff_parent_id, GENERATION+1, cast((n.hierarchy || '\' || nplus1.tff_name) as varchar(255)) 
from 
t_files_and_folders as nplus1 inner join n on nplus1.tff_parent_id=n.tff_key 
where tff_type = 2
and nplus1.tff_key <> @folderId 
)
select 
tff_key,tff_parent_id,generation,
hierarchy
from n
order by hierarchy";

                    cmd.CommandText = sql;
                    cmd.Parameters.AddRange(param.ToArray());

                    dataReader = cmd.ExecuteReader();

                    while (dataReader.Read())
                    {
                        // Column 0 is tff_key and column 3 is the path. A null in either becomes 0
                        // or an empty string.
                        list.Add(new BaseEntityObject()
                        {
                            ID = System.DBNull.Value.Equals(dataReader[0]) ? 0 : (int)dataReader[0],
                            EntityDescription = Convert.ToString(System.DBNull.Value.Equals(dataReader[3]) ? string.Empty : dataReader[3]),
                            ObjectData = dataReader
                        });
                    }
                }
                catch (Exception e)
                {
                    Console.WriteLine(e.Message);
                    // The bare throw rethrows the exception with its original stack trace.
                    throw;
                }
                finally
                {
                    if (cmd != null)
                    {
                        cmd.Dispose();
                    }

                    if (conn != null)
                    {
                        conn.Close();
                    }
                }
            }

            return list;
        }
    }
}
