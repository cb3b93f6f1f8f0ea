/*
 * Maps one PPC function record (key, full, short and augustus names, two links to other functions,
 * user-function and task collections), with static lookups and change tracking. Get() resolves a
 * UnitOfWork from the Unity container, reads every function in key order and turns each into a
 * FunctionsItem whose text and colour depend on OperatorsNumber. OperatorsNumber opens its own
 * Entities context on every read, apart from the unit of work. The constructor snapshots an MD5
 * checksum of the scalar fields, and IsDirty compares the current fields against that snapshot.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Text;
using System.Linq;
using telnorix.Base;
using Unity;
using telnorix.EntityBase.Interfaces;
using ELVATEC.Base;

namespace ELVATEC.Data
{
    public class SystemPPCFunction : IDetectChangesEntity
    {
        public static List<FunctionsItem> Get()
        {
            var result = new List<FunctionsItem>();
            using (UnitOfWork _uow = UnityHelper.Container.Resolve<UnitOfWork>())
            {
                // The ordering lambda sorts by spf_key, so the returned list follows ascending key
                // order.
                var functions = _uow.SystemPPCFunctionRepository.Get(null, q => q.OrderBy(r => r.spf_key),"");
                foreach (SystemPPCFunction function in functions)
                {
                    string text = string.Empty;
                    // For short name "AB" and name "Cutting" this gives "AB-Cutting", the prefix
                    // for every label below.
                    string fullDescription = string.Format("{0}-{1}", function.spf_short_name, function.spf_name);
                    System.Drawing.Color color = System.Drawing.Color.Green;
                    // OperatorsNumber runs a database count on each read, so this branch can query
                    // up to three times for one function: once here, once for the 1 test and once
                    // more for the plural text.
                    if (function.OperatorsNumber == 0)
                    {
                        // Only a function with zero present operators is marked red; every other
                        // function keeps the green set above. With 3 operators the label reads
                        // "AB-Cutting (3 operatori)".
                        text = string.Format("{0} (nessun operatore)", fullDescription);
                        color = System.Drawing.Color.Red;
                    }
                    else
                        if (function.OperatorsNumber == 1)
                            text = string.Format("{0} (1 operatore)", fullDescription);
                        else
                            text = string.Format("{0} ({1} operatori)", fullDescription, function.OperatorsNumber);
                    // RefObject keeps the loaded entity so callers can reach the full record from
                    // the display item.
                    result.Add(new FunctionsItem()
                    {
                        ID = function.spf_key,
                        Description = text,
                        FuncColor = color,
                        RefObject = function
                    });
                }
            }
            return result;
        }

        /// <summary>
        /// Returns null when no row has this key, since FirstOrDefault yields the default for an
        /// empty result.
        /// </summary>
        public static SystemPPCFunction Get(int functionId)
        {
            using (UnitOfWork _uow = UnityHelper.Container.Resolve<UnitOfWork>())
            {
                return _uow.SystemPPCFunctionRepository.Get(r => r.spf_key == functionId, null, "").FirstOrDefault();
            }
        }

        /// <summary>
        /// Counts UserFunction rows for this function whose assignee, joined through
        /// ufn_assegnee_id to usr_key, has usr_is_present equal to 1. Assignments held by users
        /// whose flag is not 1 are left out.
        /// </summary>
        public int OperatorsNumber
        {
            get
            {
                int result = 0;
                using (ELVATEC.Data.Entities db = new Entities())
                {
                    var userFunctions = db.UserFunctions
                        .Join(db.Users,
                        uf => uf.ufn_assegnee_id,
                        u => u.usr_key,
                        (uf, u) => new { uf, u })
                        .Where(h => h.uf.ufn_ppc_function_id == this.spf_key && h.u.usr_is_present == 1)
                        .Select(h=> h.uf);
                    if (userFunctions != null)
                        result = userFunctions.Count();
                }
                return result;
            }
        }

        private string _checkSum;

        /// <summary>
        /// The collections start empty and non-null. The snapshot is taken before any property is
        /// assigned, so IsDirty turns true after the first field change unless
        /// SetInitialObjectState is called again.
        /// </summary>
        public SystemPPCFunction()
        {
            _checkSum = string.Empty;
            this.t_user_functions = new HashSet<UserFunction>();
            this.t_tasks = new HashSet<Task>();
            SetInitialObjectState();
        }

        public int spf_key
        {
            get
            {
                return this.__spf_key;
            }
            set
            {
                this.__spf_key = value;
            }
        }
        private int __spf_key;

        public string spf_name
        {
            get
            {
                return this.__spf_name;
            }
            set
            {
                this.__spf_name = value;
            }
        }
        private string __spf_name;

        public string spf_short_name
        {
            get
            {
                return this.__spf_short_name;
            }
            set
            {
                this.__spf_short_name = value;
            }
        }
        private string __spf_short_name;

        public string spf_augustus_name
        {
            get
            {
                return this.__spf_augustus_name;
            }
            set
            {
                this.__spf_augustus_name = value;
            }
        }
        private string __spf_augustus_name;

        public virtual SystemPPCFunction sys_ppc_functions1
        {
            get
            {
                return this.__sys_ppc_functions1;
            }
            set
            {
                this.__sys_ppc_functions1 = value;
            }
        }
        private SystemPPCFunction __sys_ppc_functions1;

        public virtual SystemPPCFunction sys_ppc_functions2
        {
            get
            {
                return this.__sys_ppc_functions2;
            }
            set
            {
                this.__sys_ppc_functions2 = value;
            }
        }
        private SystemPPCFunction __sys_ppc_functions2;

        public virtual ICollection<UserFunction> t_user_functions
        {
            get
            {
                return this._t_user_functions;
            }
            set
            {
                this._t_user_functions = value;
            }
        }
        private ICollection<UserFunction> _t_user_functions;

        public virtual ICollection<Task> t_tasks
        {
            get
            {
                return this._t_tasks;
            }
            set
            {
                this._t_tasks = value;
            }
        }
        private ICollection<Task> _t_tasks;

        public class ColumnNames
        {  
            public ColumnNames()
            {
            }
        }


        /// <summary>
        /// Call after loading or saving to make the current field values the clean baseline for
        /// IsDirty.
        /// </summary>
        public void SetInitialObjectState()
        {
            _checkSum = GetObjectState();
        }

        /// <summary>
        /// Recomputes the hash on every read and compares it with the stored snapshot.
        /// </summary>
        public bool IsDirty
        {
            get
            {
                return _checkSum != GetObjectState();
            }
        }

        /// <summary>
        /// Only the key and the three name strings feed the hash. Changes to the linked functions
        /// or to the collections do not affect IsDirty.
        /// </summary>
        private string GetObjectState()
        {
            string result = string.Empty;

            StringBuilder state = new StringBuilder();
            state.Append(this.spf_key);
            state.Append(this.spf_name);
            state.Append(this.spf_short_name);
            state.Append(this.spf_augustus_name);
            // The values are joined without separators, and a null name appends nothing, before
            // hashing the UTF-8 string.
            result = CryptoHelper.CreateMD5Hash(state.ToString(), Encoding.UTF8);

            return result;
        }

    }
}
