using System;
using System.Collections.Generic;
using ELVATEC.Data;
using ELVATEC.Base.Interfaces;
using telnorix.Base;
using Unity;
using ELVATEC.BL.UserOptionsConfig;
using ELVATEC.Base;

namespace ELVATEC.BL
{
    /// <summary>
    /// Rappresenta l'utente attualmente loggato
    /// </summary>
    public class User : IUser
    {

        #region Properties

        /// ID dell'utente
        public int UserID
        { get;private set; }


        /// Possibili funzioni assegnate all'utente
        public List<Int32> UserFunctions
        { get { return _getUserFunctions(); } }

        /// Indica se l'utente è amministratore
        public bool IsSystemAdmin
        { get; private set; }

        /// Indica se l'utente può amministrare gli utenti
        public bool IsUsersManager
        { get; private set; }

        /// Indica se l'utente può amministrare le funzioni
        public bool IsFunctionsManager
        { get; private set; }

        /// Identificativo evento dell'utente, ricavato da ID e ruolo
        public Int32 EventUserID
        { get { return UserID * 100 + (int)Role; } }

        /// Tipo dell'utenza dal punto di vista dell'accesso al sistema
        public String AccessType
        { get; set; }

        /// il nome dell'utente
        public string Username
        { get; private set; }

        /// l'email dell'utente
        public string UserEmail
        { get; set; }

        /// Nome e cognome dell'utente
        public string UserRealName
        { get; set; }



        /// L'eventuale ruolo dell'utente
        /// Nota: attualmente non e' disponibile questa informazione
        public RoleTypes Role
        { get; private set; }

        /// Dati custom da associare all'utente
        public object CustomData
        {
            get;
            private set;
        }

        #endregion

        /// <summary>
        /// Costruttore
        /// </summary>
        /// <param name="userData">Dati specifici dell'utente</param>
        public User(ELVATEC.Data.User userData)
        {
            // The data row passed in is kept as CustomData; RefreshCustomData can replace it later
            // without touching the values copied below.
            CustomData = userData;

            // Ruolo dell'utente

            // Non c'è per ora nessun ruolo
            Role = RoleTypes.None;

            // Carico i dati dell'utente
            UserID = userData.usr_key;

            // Carico i dati dell'utente
            Username = userData.usr_login;

            //L'email dell'utente
            UserEmail = userData.usr_email;

            // Nome dell'utente
            UserRealName = String.Format("{0} {1}", userData.usr_lastname, userData.usr_firstname);

            // Se amministratore
            IsSystemAdmin = (userData.usr_is_sys_admin == 1);
            // Se utenti
            IsUsersManager = (userData.usr_is_user_manager == 1);
            //Se funzioni
            IsFunctionsManager = (userData.usr_is_function_manager == 1);
        }

        #region FUNZIONI
        /// <summary>
        /// Runs a query on every read of UserFunctions, each with its own UnitOfWork, so callers
        /// reading it repeatedly should keep the list. An empty list means no assigned functions;
        /// duplicate rows give duplicate IDs.
        /// </summary>
        private List<Int32> _getUserFunctions()
        {
            List<int> result;
            using (UnitOfWork uw = UnityHelper.Container.Resolve<UnitOfWork>())
            {
                result = new List<int>();
                foreach (UserFunction uf in uw.UserFunctionRepository.Get(x => x.ufn_assegnee_id == this.UserID, null, ""))
                {
                    result.Add(uf.ufn_ppc_function_id);
                }
            }
            return result;
        }
        #endregion

        /// <summary>Recupera le impostazioni utente</summary>
        /// <returns>Impostazioni dell'utente corrente</returns>
        public IUserOptions GetUserOptions()
        {
            IUserOptions conf;
            try
            {
                // Any resolution failure is swallowed and a plain UserOptions is built instead;
                // its constructor also resolves a UnitOfWork, so the fallback still needs a
                // working container.
                conf = UnityHelper.Container.Resolve<IUserOptions>();
            }
            catch
            {
                conf = new ELVATEC.BL.UserOptionsConfig.UserOptions();
            }
            // Role is only ever set to None, so the admin flag is false here and options load
            // under the positive UserID.
            conf.Load(this.UserID, Role == RoleTypes.Content, false);
            return conf;
        }


        public void RefreshCustomData(object userData)
        {
            // UserID, Username, the manager flags and the names keep the values read in the
            // constructor.
            CustomData = userData;
        }
    }
}
