/*
 * Tracks whether a User's field values changed by hashing them: SetInitialObjectState stores an
 * MD5 of the concatenated values and IsDirty recomputes and compares it. It also exposes two
 * related collections directly from their backing fields and builds a display name.
 */
using System.Collections.Generic;
using System;
using System.Text;
using telnorix.Base;
using telnorix.EntityBase;
using telnorix.EntityBase.Interfaces;
using System.Linq;


namespace ELVATEC.Data
{
    public partial class User : IDetectChangesEntity
    {

      #region Les Collections

      public virtual ICollection<PMVCommand> t_pmv_commands
      {
         get { return pmvCommands; }
         set { pmvCommands = value; }
      }

      public virtual ICollection<DiaryRow> t_diary
      {
         get { return diaryRows; }
         set { diaryRows = value; }
      }

      #endregion

      #region IEntiyBase

      /// <summary>
      /// Takes the baseline hash that IsDirty compares against, so it must run once the fields hold
      /// their reference values.
      /// </summary>
      public void SetInitialObjectState()
      {
         _checkSum = GetObjectState();
      }
      public bool IsDirty
      {
         get
         {
            // A change to any field read in GetObjectState makes the hashes differ; the
            // collections are not part of the hash.
            return (_checkSum != GetObjectState());
         }
      }
      private string GetObjectState()
      {
         // Values are appended with no separator, and a null field adds nothing.
         StringBuilder sb = new StringBuilder();
         sb.Append(usr_key);
         sb.Append(usr_login);
         sb.Append(usr_password);
         sb.Append(usr_firstname);
         sb.Append(usr_lastname);
         sb.Append(usr_is_present);
         sb.Append(usr_email);
         sb.Append(usr_mobile_number);
         sb.Append(usr_is_sys_admin);
         sb.Append(usr_is_user_manager);
         sb.Append(usr_is_function_manager);
         sb.Append(usr_is_deleted);
         sb.Append(usr_deleting_date);
         sb.Append(usr_deleting_agent);
         sb.Append(usr_absence_reason);
         return CryptoHelper.CreateMD5Hash(sb.ToString(), Encoding.UTF8);
      }

      #endregion

      #region Propriétés

      #region  IEntity Members


         public string UserName
         {
            get
            {
               // Last name comes first: lastname "Martin" and firstname "Paul" give "Martin Paul".
               return string.Format("{0} {1}",
                  this.usr_lastname,
                  this.usr_firstname
                  );
            }
         }

      #endregion

      #endregion

    }
}
