namespace ELVATEC.Data
{
    #region Using Directives

    using System.Text;
    using System.Collections.Generic;

    using telnorix.Base;
    using telnorix.EntityBase.Interfaces;

    #endregion

    /// <summary>
    ///     Entity class for SystemDiaryRowType
    /// </summary>   
    public class SystemDiaryRowType : IDetectChangesEntity
    {
        #region Property Names

        /// <summary>
        ///     Constant class holding the column names of the underlying database
        ///     table for the SystemDiaryRowType.
        /// </summary>
        public class ColumnNames
        {
            #region Constructor

            /// <summary>
            ///     Initializes a new instance of the <see cref="SystemDiaryRowType.ColumnNames">
            ///     SystemDiaryRowType.ColumnNames</see> class.
            /// </summary>
            public ColumnNames()
            {                
            }

            #endregion
        }

        #endregion

        #region Private Properties
        
        private string _checkSum = string.Empty;
        
        #endregion

        #region Constructor

        /// <summary>
        ///     Initializes a new instance of the <see cref="SystemDiaryRowType"> SystemDiaryRowType</see> class.
        /// </summary>
        public SystemDiaryRowType()
        {
            sdr_send_mail = 0;
            sdr_send_sms = 0;
            t_diary = new HashSet<DiaryRow>();
            // Runs after the defaults above so they are part of the snapshot; a freshly built
            // instance therefore reports IsDirty as false.
            SetInitialObjectState();
        }

        #endregion

        #region Public Properties

        /// <summary>
        ///     Gets or sets the sdr_key.
        /// </summary>
        public int sdr_key { get; set; }
        /// <summary>
        ///     Gets or sets the sdr_name.
        /// </summary>
        public string sdr_name { get; set; }
        /// <summary>
        ///     Gets or sets the sdr_send_mail.
        /// </summary>
        public byte sdr_send_mail { get; set; }
        /// <summary>
        ///     Gets or sets the sdr_send_sms.
        /// </summary>
        public byte sdr_send_sms { get; set; }
        /// <summary>
        ///     Gets or sets the t_diary.
        /// </summary>
        public virtual ICollection<DiaryRow> t_diary { get; set; }
        
        #endregion

        #region Methods

        /// <summary>
        ///     Defines the initial/origin state of the object in order to detect changes to it.
        /// </summary>
        public void SetInitialObjectState()
        {
            // Later changes are measured against the state captured here; calling it again moves
            // that baseline to the current values.
            _checkSum = GetObjectState();
        }

        /// <summary>
        ///     Determines whether the object has been changed in a way that needs an update.
        /// </summary>
        /// <value>
        ///     <c>true</c> if this instance is dirty; otherwise, <c>false</c>.
        /// </value>
        public bool IsDirty
        {
            // Rehashes the current values on every read, so setting a property back to its earlier
            // value makes the object clean again.
            get { return _checkSum != GetObjectState(); }
        }

        /// <summary>
        ///     Determines the state of the object defining all relevant properties.
        /// </summary>
        /// <returns>MD5 hash of the object state.</returns>
        private string GetObjectState()
        {
            // Only these four scalars feed the hash, so adding to or removing from t_diary never
            // makes the object dirty. With the constructor defaults the hashed text is "000" (key
            // 0, null name, mail 0, sms 0).
            return
                CryptoHelper
                    .CreateMD5Hash(new StringBuilder()
                        .Append(sdr_key)
                        .Append(sdr_name)
                        .Append(sdr_send_mail)
                        .Append(sdr_send_sms)                        
                        .ToString(), Encoding.UTF8);
        }

        #endregion
    }
}
