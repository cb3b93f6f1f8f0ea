using System;
using ELVATEC.Data;

namespace ELVATEC.BL
{
    public static partial class Diary
    {
        /// <summary>
        /// Tipologie di riga del diario scritte per codice
        /// </summary>
        public enum ActionCode
        {
            /// <summary>
            /// Modifica della descrizione di un evento di protezione civile
            /// </summary>
            Change_pc_event = 1010
        }

        /// <summary>
        /// Scrive nel diario un evento che non riguarda eventi, segnalazioni o azioni
        /// </summary>
        /// <param name="rowTypeId">Tipologia</param>
        /// <param name="date">Data ins</param>
        /// <param name="userID">Utente</param>
        /// <param name="dialogText">Descrizione</param>
        public static void WriteDiaryLog(int rowTypeId, DateTime date, int? userID, string dialogText)
        {
            // Nulls for event, alert and task leave the row linked to none of them. It still
            // passes through the full overload, so the signature and the mail and SMS flags apply
            // as usual.
            WriteDiaryLog(rowTypeId, date, userID, null, null, null, dialogText);
        }

        /// <summary>
        /// Invio SMS per la riga del diario: nessun gateway SMS è configurato nel sistema, l'invio viene solo registrato nel log
        /// </summary>
        /// <param name="diaryRow">Riga del diario</param>
        private static void SendSMS(DiaryRow diaryRow)
        {
            // A null row does nothing. The log entry carries the row type so the attempt can be
            // traced.
            if (diaryRow != null)
            {
                Gurock.SmartInspect.SiAuto.Main.LogError("Gateway SMS non configurato, impossibile inviare SMS per la riga di diario di tipo {0}.", new object[] { diaryRow.tdr_row_type_id });
            }
        }
    }
}
