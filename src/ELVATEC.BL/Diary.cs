/*
 * Reads and writes the diary table, in which each row is signed with a keyed hash over its fields
 * so that later edits on the database can be detected. Both GetDiaryRows overloads open a unit of
 * work, load DiaryRow entities, look up the event description and alert subject for each row, and
 * wrap them in DiaryItem objects; the filtered overload also recomputes each row's hash and counts
 * the rows whose stored value no longer matches. WriteDiaryLog signs and saves a new row, then
 * reads the row type's flags to decide whether to send a mail or an SMS. SendMail builds the
 * recipients and text from the row type and, when the mail goes out, writes a confirmation row
 * back through WriteDiaryLog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using LinqKit;
using Unity;
using ELVATEC.Base.Enums;
using ELVATEC.Base.Helpers;
using ELVATEC.Data;
using ELVATEC.BL.Helpers;
using telnorix.Base;

namespace ELVATEC.BL
{
   /// <summary>
   /// Gestione Diario DB
   /// </summary>
   public static partial class Diary
   {
      /// <summary>
      /// Restituisce tutti i dati del diario DB 
      /// </summary>
      /// <returns></returns>
      [Utility.LogAspect]
      public static List<DiaryItem> GetDiaryRows()
      {
         // Every exception below is swallowed, so callers get the items added before the failure,
         // or an empty list if it failed before the loop.
         List<DiaryItem> retVal = new List<DiaryItem>();
         try
         {
            using (UnitOfWork uow = UnityHelper.Container.Resolve<UnitOfWork>())
            {
               // campo da usare per ordinamento; soluzione adottata per evitare problemi con nomi campo inseriti a mano
               Func<IQueryable<DiaryRow>, IOrderedQueryable<DiaryRow>> orderBy = null;
               // All rows are returned, newest insert date first; each event and alert lookup is a
               // separate GetByID on the same unit of work, which must stay open while the rows
               // are enumerated.
               orderBy = q => q.OrderByDescending(r => r.tdr_date_insert);
               foreach (DiaryRow diaryRow in uow.DiaryRowRepository.Get(null, orderBy, string.Empty))
               {
                  string eventDescription = string.Empty;
                  if (diaryRow.tdr_event_id != null)
                     eventDescription = uow.EventRepository.GetByID(diaryRow.tdr_event_id).tce_description;
                  string alertDescription = string.Empty;
                  if (diaryRow.tdr_alert_id != null)
                     alertDescription = uow.AlertRepository.GetByID(diaryRow.tdr_alert_id).tal_subject;
                  retVal.Add(new DiaryItem { ID = diaryRow.tdr_key, DateInsert = diaryRow.tdr_date_insert, Event = eventDescription, Alert = alertDescription, Description = diaryRow.tdr_description, RefObject = diaryRow });
               }
            }
         }
         catch { /* ritorna lista vuota */  }

         return retVal;
      }

      /// <summary>
      /// Restituisce tutti i dati del diario DB, con filtri e ordinamenti
      /// </summary>
      /// <returns></returns>
      [Utility.Diagnostics.LogMethodParametersReturnValueAspect]
      public static List<DiaryItem> GetDiaryRows(int eventId, int alertId, DateTime? fromDate, DateTime? toDate,
                                                 string sortColumn, ListSortDirection sortDirection, out int demagedRows)
      {
         List<DiaryItem> retVal = new List<DiaryItem>();
         // Counts the rows whose recomputed hash differs from the stored one; it stays 0 if the
         // query fails.
         demagedRows = 0;
         try
         {
            // campo da usare per ordinamento; soluzione adottata per evitare problemi con nomi campo inseriti a mano
            Func<IQueryable<DiaryRow>, IOrderedQueryable<DiaryRow>> orderBy = null;
            // Default order, kept when sortColumn matches none of the cases below; sortDirection
            // is used only in those cases.
            orderBy = q => q.OrderByDescending(r => r.tdr_date_insert);
            // Matching ignores case, so "colEvent" selects the event case; a null sortColumn
            // throws here and the method returns an empty list.
            switch (sortColumn.ToUpper())
            {
               case "COLEVENT":
                  {
                     // Rows with the same event ID are always sorted newest first, whatever
                     // sortDirection is.
                     orderBy = q => { return sortDirection == ListSortDirection.Descending ? q.OrderByDescending(r => r.tdr_event_id).ThenByDescending(r => r.tdr_date_insert) : q.OrderBy(r => r.tdr_event_id).ThenByDescending(r => r.tdr_date_insert); };
                     break;
                  }
               case "COLALERT":
                  {
                     orderBy = q => { return sortDirection == ListSortDirection.Descending ? q.OrderByDescending(r => r.tdr_alert_id).ThenByDescending(r => r.tdr_date_insert) : q.OrderBy(r => r.tdr_alert_id).ThenByDescending(r => r.tdr_date_insert); };
                     break;
                  }
               case "COLDATEINSERT":
                  {
                     orderBy = q => { return sortDirection == ListSortDirection.Descending ? q.OrderByDescending(r => r.tdr_date_insert) : q.OrderBy(r => r.tdr_date_insert); };
                     break;
                  }
            }
            // Starts from an always-true predicate so that each optional filter can be ANDed on;
            // with no filters every row matches.
            var predicate = PredicateBuilder.True<DiaryRow>();

            // Only positive IDs filter; 0 and negative values such as -1 leave the event
            // unrestricted.
            if (eventId > 0)
            {
               predicate = predicate.And(r => r.tdr_event_id == eventId);
            }
            if (alertId > 0)
            {
               predicate = predicate.And(r => r.tdr_alert_id == alertId);
            }
            if (fromDate != null && fromDate.HasValue)
            {
               // The lower bound is exclusive and the upper bound inclusive: from 10:00 to 12:00
               // keeps a row at 12:00 but drops one at 10:00.
               predicate = predicate.And(r => r.tdr_date_insert > fromDate);
            }
            if (toDate != null && toDate.HasValue)
            {
               predicate = predicate.And(r => r.tdr_date_insert <= toDate);
            }
            using (UnitOfWork uow = UnityHelper.Container.Resolve<UnitOfWork>())
            {
               IEnumerable<DiaryRow> iRowRep = uow.DiaryRowRepository.GetEnumerable(predicate, orderBy, string.Empty);
               foreach (DiaryRow diaryRow in iRowRep)
               {
                  string eventDescription = string.Empty;
                  if (diaryRow.tdr_event_id != null)
                     eventDescription = uow.EventRepository.GetByID(diaryRow.tdr_event_id).tce_description;
                  string alertDescription = string.Empty;
                  if (diaryRow.tdr_alert_id != null)
                     alertDescription = uow.AlertRepository.GetByID(diaryRow.tdr_alert_id).tal_subject;
                  string reportDescription = string.Empty;
                  // se è stato scelto ALL/ALL, costruisci una descrizione particolare
                  if (eventId == -1 && alertId == -1)
                  {
                     if (!string.IsNullOrEmpty(eventDescription))
                        reportDescription += string.Format("{0} ", eventDescription);
                     if (!string.IsNullOrEmpty(alertDescription))
                        reportDescription += alertDescription;
                     if (!string.IsNullOrEmpty(reportDescription))
                        reportDescription += "\r\n------------------------------------\r\n";
                     reportDescription += diaryRow.tdr_description;
                  }
                  else
                  {
                     // altrimenti usa la descrizione semplice
                     reportDescription = diaryRow.tdr_description;
                  }
                  // Recomputes the hash from the current field values; any edit to a signed field
                  // or to the stored hash makes them differ and flags the row as changed.
                  int dataChanged = (GetDiaryRowHMAC(diaryRow) != diaryRow.tdr_hmac ? 1 : 0);
                  if (dataChanged == 1)
                     demagedRows = demagedRows + 1;

                  retVal.Add(new DiaryItem
                  {
                     ID = diaryRow.tdr_key,
                     DateInsert = diaryRow.tdr_date_insert,
                     Event = eventDescription,
                     Alert = alertDescription,
                     Description = diaryRow.tdr_description,
                     ReportDescription = reportDescription,
                     DataChangedOnDB = dataChanged,
                     RefObject = diaryRow
                  });
               }
            }
         }
         catch { /* ritorna lista vuota */  }

         return retVal;
      }

      /// <summary>
      /// Scrive un evento nel diario
      /// </summary>
      /// <param name="rowTypeId">Tipologia</param>
      /// <param name="date">Data ins</param>
      /// <param name="userID">Utente</param>
      /// <param name="eventId">ID evento</param>
      /// <param name="alertId">ID segnalazione</param>
      /// <param name="taskId">ID azione</param>
      /// <param name="description">Descrizione</param>
      [Utility.Diagnostics.LogMethodParametersReturnValueAspect]
      public static void WriteDiaryLog(int rowTypeId, DateTime date, int? userID, int? eventId, int? alertId,
                                   int? taskId, string description)
      {
         try
         {
            // The row's key is not set here and is not part of the hash, so the hash can be
            // computed before the insert assigns it.
            DiaryRow row = new DiaryRow();
            row.tdr_date_insert = date;
            row.tdr_user_id = userID;
            row.tdr_event_id = eventId;
            row.tdr_alert_id = alertId;
            row.tdr_task_id = taskId;
            row.tdr_description = description;
            row.tdr_row_type_id = rowTypeId;
            // Signs the row before it is saved; GetDiaryRows later compares its stored value with
            // a fresh GetDiaryRowHMAC result.
            row.tdr_hmac = GetDiaryRowHMAC(row);
            using (UnitOfWork uow = UnityHelper.Container.Resolve<UnitOfWork>())
            {
               uow.DiaryRowRepository.Insert(row);
               // The row is saved before any notification is attempted, so a mail or SMS failure
               // cannot prevent it from being stored.
               uow.Save();
            }
            // prova l'invio di una mail o di un SMS
            bool sendMail = false;
            bool sendSMS = false;
            using (UnitOfWork uow1 = UnityHelper.Container.Resolve<UnitOfWork>())
            {
               // A missing row type sends neither mail nor SMS; a flag counts only when it equals
               // 1.
               SystemDiaryRowType sdr = uow1.SystemDiaryRowTypeRepository.GetByID(rowTypeId);
               if (sdr != null)
               {
                  sendMail = (sdr.sdr_send_mail == 1);
                  sendSMS = (sdr.sdr_send_sms == 1);
               }
            }
            if (sendMail)
            {
               // SendMail can call WriteDiaryLog again with row type 100, and that confirmation
               // row goes through this same flag lookup.
               SendMail(row);
            }
            if (sendSMS)
            {
               SendSMS(row);
            }
         }
         catch { }
      }

      /// <summary>
      /// Chooses recipients, subject and body from the diary row type; for other row types
      /// destAddresses stays empty and no mail is sent.
      /// </summary>
      [Utility.Diagnostics.LogMethodParametersReturnValueAspect]
      private static void SendMail(DiaryRow diaryRow)
      {
         if (diaryRow != null)
         {
            // prova ad inviare la mail all'utente per segnalare il nuovo evento
            string mailServerAddressKey = string.Empty;
            // Without a configured SMTP server the method logs an error and sends nothing.
            string mailServerAddress = SystemConfigVarValue.Get(SysConfigTypes.SMTPServerAddress, mailServerAddressKey);
            if (string.IsNullOrEmpty(mailServerAddress))
            {
               Gurock.SmartInspect.SiAuto.Main.LogError("Server SMTP non configurato, impossibile inviare mail.");
               return;
            }
            int functionId = 0;
            List<String> destAddresses = new List<String>();
            string subjectKey = "ELVATEC - ";
            string subject = SystemConfigVarValue.Get(SysConfigTypes.MailSubjectPrefix, subjectKey);
            string body = string.Empty;
            // A new alert goes to the addresses of function 1, and its body lists the alert's
            // subject, location and description.
            if (diaryRow.tdr_row_type_id == 2000)
            {
               functionId = 1; // "Caporeparto";
               destAddresses = UsersFunctions.GetFunctionEmails(functionId);
               subject += "Nuova segnalazione";
               using (UnitOfWork uow = UnityHelper.Container.Resolve<UnitOfWork>())
               {
                  // The alert is loaded from the row's tdr_alert_id, and its fields are read
                  // without a null check.
                  var repAlert = uow.AlertRepository.GetByID(diaryRow.tdr_alert_id);
                  body = "Inserita nuova segnalazione.\r\n";
                  body += string.Format("Oggetto:{0}\r\n", repAlert.tal_subject);
                  body += string.Format("Localizzazione:{0}\r\n", repAlert.tal_event_location);
                  body += string.Format("Descrizione:{0}\r\n", repAlert.tal_description);
               }
            }
            else if (diaryRow.tdr_row_type_id == 3000)
            {
               // A task row with no task ID, or whose task is not found, leaves destAddresses
               // empty, so no mail is sent.
               if (diaryRow.tdr_task_id != null)
               {
                  subject += "Nuova azione";
                  using (UnitOfWork uow = UnityHelper.Container.Resolve<UnitOfWork>())
                  {
                     var repTask = uow.TaskRepository.GetByID(diaryRow.tdr_task_id);
                     if (repTask != null)
                     {
                        // Recipients are the users of the task's own function, so functionId is
                        // non-zero here and is shown in the confirmation row.
                        functionId = repTask.tta_function_id;
                        body = string.Format("Nuova azione assegnata a F{0}:\r\n", functionId);
                        body += repTask.tta_description;
                        destAddresses = UsersFunctions.GetFunctionEmails(functionId);
                     }
                  }
               }
            }
            else if (diaryRow.tdr_row_type_id == 4020)
            {
               List<int> functionIds;
               // A mail is built only when the check returns false; functionIds then holds the
               // unassigned IDs, listed as "F3\tF7\t" for IDs 3 and 7, and the mail goes to the
               // user managers.
               bool remains = UsersFunctions.CheckUsersFunctionsGrid(out functionIds);
               if (!remains)
               {
                  subject += "Attenzione - Non tutte le funzioni sono assegnate";
                  body = "Le seguenti funzioni non sono assegnate:\r\n";
                  foreach (int funzId in functionIds)
                  {
                     body += string.Format("F{0}\t", funzId);
                  }
                  destAddresses = UsersFunctions.GetUserManagerEmails();
               }
            }
            if (destAddresses.Count() > 0)
            {
               string mailError = string.Empty;
               MailHelper.ERRORCODES error = 0;
               string mailSenderAddressKey = string.Empty;
               string mailSenderAddress = SystemConfigVarValue.Get(SysConfigTypes.SMTPSenderAddress, mailSenderAddressKey);
               string mailSenderPasswordKey = string.Empty;
               string encryptedPassword = SystemConfigVarValue.Get(SysConfigTypes.SMTPSenderPassword, mailSenderPasswordKey);
               string password = "";
               // The stored password is decrypted with the same key string used for row hashes; if
               // no password is stored, an empty password is used.
               if (!string.IsNullOrEmpty(encryptedPassword))
               {
                  CryptHelper.ERRORCODES errorCrypt = 0;
                  using (CryptHelper crypthelper = new CryptHelper(DirPathHelper.GetCryptKeysLibPath()))
                  {
                     errorCrypt = crypthelper.Initialize();
                     if (errorCrypt == 0)
                     {
                        errorCrypt = crypthelper.Decrypt(encryptedPassword, CryptKeyString.GetValue(), ref password);
                     }
                  }
                  if (errorCrypt != 0)
                  {
                     // The decryption error is only recorded in mailError, which is written to the
                     // log if sending fails.
                     mailError = "Errore decriptando la password.";
                  }
               }
               int mailServerPortKey = 80;
               int mailServerPort = SystemConfigVarValue.Get(SysConfigTypes.SMTPServerPort, mailServerPortKey);
               string mailSenderUsername = string.Empty;
               using (UnitOfWork uow = UnityHelper.Container.Resolve<UnitOfWork>())
               {
                  // The SMTP user name is the email of the user who wrote the diary row.
                  mailSenderUsername = uow.UserRepository.GetByID(diaryRow.tdr_user_id).usr_email;
               }
               int connTypeKey = 0;
               int connType = SystemConfigVarValue.Get(SysConfigTypes.SMTPConnectionType, connTypeKey);
               // error is still 0 when this check is reached, so the send is attempted whenever
               // there are recipients.
               if (error == 0)
               {
                  connType = 0;// 0 = SMTP

                  error = MailHelper.SendEmail(mailServerAddress, mailServerPort, mailSenderAddress, password, (MailHelper.CONNECTION_TYPE)connType, MailHelper.AUTHENTICATION_METHOD.DEFAULT_CREDENTIALS,
                     mailSenderUsername, destAddresses, subject, body, ref mailError);
               }
               // On failure the user sees a notice and the error is logged, and no confirmation
               // row is written.
               if (error != 0)
               {
                  // la mail non è partita!!
                  NotificationHelper.ShowInfo("Non è stato possibile inviare la mail.", null);
                  Gurock.SmartInspect.SiAuto.Main.LogError("Errore nell'invio della mail; dettaglio errore:\r\n{0}", new object[] { mailError });
                  return;
               }
               else
               {
                  // riporta sul diario il fatto che è stata inviata la mail
                  string sdrDescription = "Mail inviata con successo; dettagli:\r\n";
                  // Function row types 2000 and 3000 set functionId; for 4020 it stays 0, so the
                  // "Funzione" line is left out.
                  if (functionId > 0)
                     sdrDescription += string.Format("Funzione: F{0}\r\n", functionId);
                  sdrDescription += string.Format("Destinatari: {0}\r\n", string.Join(",", destAddresses));
                  sdrDescription += string.Format("Oggetto: {0}\r\n", subject);
                  sdrDescription += string.Format("Testo: {0}\r\n", body);

                  // Records the sent mail as a new type 100 diary row that repeats the original
                  // row's user, event, alert and task IDs.
                  WriteDiaryLog(100, DateTime.Now,
                  diaryRow.tdr_user_id, diaryRow.tdr_event_id, diaryRow.tdr_alert_id, diaryRow.tdr_task_id, sdrDescription);
               }
            }
         }
      }

      /// <summary>
      /// Ottiene la firma per diaryRow
      /// </summary>
      /// <param name="diaryRow"></param>
      /// <returns>Valore firma</returns>
      public static string GetDiaryRowHMAC(DiaryRow diaryRow)
      {
         // Joins, in this fixed order and with no separators, the insert date, user, event, alert,
         // task, description and row type; null IDs add nothing. Then it computes the hash with
         // the shared key string. The key and the stored hash are not included. The date is
         // formatted with the current culture, so changing the fields, their order or the culture
         // makes existing rows count as changed. For example, user 5, event null, alert 7, task
         // null, description "x" and type 2000 give the date text followed by "57x2000".
         string retVal = string.Empty;
         StringBuilder sbVal = new StringBuilder();
         sbVal.Append(diaryRow.tdr_date_insert);
         sbVal.Append(diaryRow.tdr_user_id);
         sbVal.Append(diaryRow.tdr_event_id);
         sbVal.Append(diaryRow.tdr_alert_id);
         sbVal.Append(diaryRow.tdr_task_id);
         sbVal.Append(diaryRow.tdr_description);
         sbVal.Append(diaryRow.tdr_row_type_id);
         retVal = HmacHelper.ComputeHash(CryptKeyString.GetValue(), sbVal.ToString());
         return retVal;
      }
   }
}
