/*
 * Extends the User entity with a presence status, two static loaders and a field-by-field change
 * comparer. Each loader resolves a new UnitOfWork from the Unity container and disposes it when
 * the using block ends, so returned entities outlive their context. GetChanges compares an old and
 * a new User and builds a tab-indented, Italian-labelled report of every compared field. It also
 * raises flags for presence and permission changes. The allData argument decides whether login,
 * password, names, presence, deletion and admin flags are compared, or only email and mobile
 * number.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Unity;
using telnorix.EntityBase.Interfaces;
using ELVATEC.Base.Enums;
using telnorix.EntityBase.Common;
using System.Globalization;
using PostSharp.Aspects;

namespace ELVATEC.Data
{
    public partial class User : IDetectChangesEntity
    {
        /// <summary>
        /// Casts the integer usr_is_present straight to UserStatus and exposes it boxed as Enum; no
        /// range check is made, so an integer with no matching UserStatus member still converts.
        /// </summary>
        public Enum Status
        {
            get
            {
                return (UserStatus)usr_is_present;
            }
        }

        #region Preso del singolo record
        /// <summary>
        /// Preso del singolo record
        /// </summary>
        /// <param name="userId">lo user id da prendere</param>
        /// <returns></returns>
        public static User Get(int userId)
        {
            // A fresh UnitOfWork is resolved per call and disposed when the using block ends.
            using (var db = telnorix.Base.UnityHelper.Container.Resolve<UnitOfWork>())
            {
                // FirstOrDefault yields null when no row has this usr_key.
                return db.UserRepository.Get(q => q.usr_key == userId).FirstOrDefault();
            }
        }
        #endregion

        #region Preso dei records
        /// <summary>
        /// Carica la lista degli utenti
        /// </summary>
        /// <returns></returns>
        public static List<BaseEntityObject> Get()
        {
            var result = new List<BaseEntityObject>();
            using (var db = telnorix.Base.UnityHelper.Container.Resolve<UnitOfWork>())
            {
                // Only rows with usr_is_deleted equal to 0 are kept, sorted by last name; ToList
                // materialises them before the UnitOfWork is disposed.
                db.UserRepository.Get(q => q.usr_is_deleted==0, q => q.OrderBy(r => r.usr_lastname)).ToList().ForEach(x =>
                {
                    // Each entry keeps the key as ID, UserName as its display text and the whole
                    // entity in ObjectData.
                    result.Add(new BaseEntityObject { ID = x.usr_key, EntityDescription = x.UserName ,ObjectData=x}); 
                });
            }
            return result;
        }

        #endregion

        #region Get changes
        /// <summary>
        /// Return true if the object has changed
        /// </summary> <param name="oldData">old items</param>
        /// <param name="newData">new items</param>
        /// <param name="cultureInfo">current culture</param>
        /// <param name="allData">1=ret all data, otherwise only email and mobile number</param>
        /// <param name="diaryChangesReport">report of changes</param>
        /// <param name="statusChanged">true if the status has changed</param>
        /// <param name="permissionChanged">true if the permission has changed</param>
        /// <returns></returns>
        public static bool GetChanges(User oldData, User newData, CultureInfo cultureInfo,int allData, ref string diaryChangesReport, ref Boolean statusChanged, ref Boolean permissionChanged)
        {
            // All three outputs are reset on entry, so a caller's earlier report text is replaced
            // rather than extended.
            var hasChanged = false;
            statusChanged = false;
            permissionChanged = false;
            diaryChangesReport = "\r\nDettagli dell'utente:\r\n";

            //DATI DI BASE
            if (allData==1)
            {
                var loginChanged = String.Empty;
                // The usr_key > 0 guard treats an old record without a positive key as new: no
                // "old==>" prefix is written and hasChanged stays false. For key 5, login "a" to
                // "b" gives "Login:a==>b"; for key 0 it gives "Login:b".
                if (oldData.usr_key > 0 && oldData.usr_login != newData.usr_login)
                {
                    hasChanged = true;
                    loginChanged = String.Format("{0}==>", oldData.usr_login);
                }
                diaryChangesReport += String.Format("\t\t\t\tLogin:{0}{1}\r\n", loginChanged, newData.usr_login);

                // Unlike the other fields, the password comparison has no usr_key guard, and the
                // report only notes that it changed without showing either value.
                if (oldData.usr_password != newData.usr_password)
                {
                    hasChanged = true;
                    diaryChangesReport += "\t\t\t\tPassword changed\r\n";
                }

                var nameChanged = String.Empty;
                if (oldData.usr_key>0 && oldData.usr_firstname != newData.usr_firstname)
                {
                    hasChanged = true;
                    nameChanged = String.Format("{0}==>", oldData.usr_firstname);
                }
                diaryChangesReport += String.Format("\t\t\t\tNome:{0}{1}\r\n", nameChanged, newData.usr_firstname);

                var surnameChanged = String.Empty;
                if (oldData.usr_key > 0 && oldData.usr_lastname != newData.usr_lastname)
                {
                    hasChanged = true;
                    surnameChanged = String.Format("{0}==>", oldData.usr_lastname);
                }
                diaryChangesReport += String.Format("\t\t\t\tCognome:{0}{1}\r\n", surnameChanged, newData.usr_lastname);

                var stateChanged = String.Empty;
                var reasonChanged = String.Empty;
                // A presence change sets hasChanged and prefixes the old state, using Present only
                // when the old value is 1.
                if (oldData.usr_key > 0 && oldData.usr_is_present != newData.usr_is_present)
                {
                    hasChanged = true;
                    var oldState = oldData.usr_is_present == 1 ? ELVATEC.Data.Resources.Present : ELVATEC.Data.Resources.Absent;
                    stateChanged = String.Format("{0}==>", oldState);
                    // The absence reason is reported only when presence changed and the new reason
                    // is non-empty.
                    if (!String.IsNullOrEmpty(newData.usr_absence_reason))
                    {
                        reasonChanged = newData.usr_absence_reason;
                    }

                    //verifico se cambia lo stato all'assenza
                    if(oldData.usr_is_present==1 && newData.usr_is_present==0)
                    { statusChanged = true; }
                }
                // The current state is always written, and any value other than 1 is shown as
                // Absent.
                var newUserIsPresent = newData.usr_is_present == 1 ? ELVATEC.Data.Resources.Present : ELVATEC.Data.Resources.Absent;
                diaryChangesReport += String.Format("\t\t\t\tStato:{0}{1}\r\n", stateChanged, newUserIsPresent);
                if (!String.IsNullOrEmpty(reasonChanged))
                {
                    diaryChangesReport += String.Format("\t\t\t\tMotivo assenza:{0}\r\n", reasonChanged);
                }
            }
            
            //EMAIL
            var newEmailChanged = String.Empty;
            // Email and mobile number are compared whatever allData is, so the report always
            // contains these two lines.
            if (oldData.usr_key > 0 && oldData.usr_email != newData.usr_email)
            {
                hasChanged = true;
                newEmailChanged = String.Format("{0}==>", oldData.usr_email);
            }
            diaryChangesReport += String.Format("\t\t\t\tEmail:{0}{1}\r\n", newEmailChanged, newData.usr_email);

            //CELLULARE
            var mobileNumberChanged = String.Empty;
            if (oldData.usr_key > 0 && oldData.usr_mobile_number != newData.usr_mobile_number)
            {
                hasChanged = true;
                mobileNumberChanged = String.Format("{0}==>", oldData.usr_mobile_number);
            }
            diaryChangesReport += String.Format("\t\t\t\tCellulare:{0}{1}\r\n", mobileNumberChanged, newData.usr_mobile_number);

            // Deletion and the three admin flags follow the same pattern as the basic fields and
            // are only reported when allData is 1.
            if (allData == 1)
            {
                var deletedChanged = String.Empty;
                if (oldData.usr_key > 0 && oldData.usr_is_deleted != newData.usr_is_deleted)
                {
                    hasChanged = true;
                    // The "Abilitato" line shows "No" when usr_is_deleted is 1 and "Si" otherwise,
                    // so a flag going from 0 to 1 reads "Si==>No".
                    deletedChanged = String.Format("{0}==>", oldData.usr_is_deleted == 1 ? "No" : "Si");
                }
                diaryChangesReport += String.Format("\t\t\t\tAbilitato:{0}{1}\r\n", deletedChanged, newData.usr_is_deleted == 1 ? "No" : "Si");
                
                var isSysAdminChanged = String.Empty;
                if (oldData.usr_key > 0 && oldData.usr_is_sys_admin != newData.usr_is_sys_admin)
                {
                    hasChanged = true;
                    isSysAdminChanged = String.Format("{0}==>", oldData.usr_is_sys_admin == 1 ? "Si" : "No");
                    // permissionChanged is raised by a change to any one of the three admin flags,
                    // but only for an old record with a positive key.
                    permissionChanged = true;
                }
                diaryChangesReport += String.Format("\t\t\t\tAmministratore di sistema:{0}{1}\r\n", isSysAdminChanged, newData.usr_is_sys_admin == 1 ? "Si" : "No");

                var isUserManagerChanged = String.Empty;
                if (oldData.usr_key > 0 && oldData.usr_is_user_manager != newData.usr_is_user_manager)
                {
                    hasChanged = true;
                    isUserManagerChanged = String.Format("{0}==>", oldData.usr_is_user_manager == 1 ? "Si" : "No");
                    permissionChanged = true;
                }
                diaryChangesReport += String.Format("\t\t\t\tAmministratore degli utenti:{0}{1}\r\n", isUserManagerChanged, newData.usr_is_user_manager == 1 ? "Si" : "No");

                var isFunctionManagerChanged = String.Empty;
                if (oldData.usr_key > 0 && oldData.usr_is_function_manager != newData.usr_is_function_manager)
                {
                    hasChanged = true;
                    isFunctionManagerChanged = String.Format("{0}==>", oldData.usr_is_function_manager == 1 ? "Si" : "No");
                    permissionChanged = true;
                }
                // Every admin flag line is written even when nothing changed, with "Si" only for a
                // value of 1.
                diaryChangesReport += String.Format("\t\t\t\tAmministratore delle funzioni:{0}{1}\r\n", isFunctionManagerChanged, newData.usr_is_function_manager == 1 ? "Si" : "No");
            }
            //return the result
            return hasChanged;
        }
        #endregion
    }
}
