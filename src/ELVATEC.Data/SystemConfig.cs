namespace ELVATEC.Data
{
	using System;
	using System.Diagnostics;
	using System.Linq;
	using System.Text;
	using ELVATEC.Base;
	using System.ComponentModel.DataAnnotations;
	using System.ComponentModel;
	using telnorix.Base;
	using Gurock.SmartInspect;
	using ELVATEC.Base.Logging.BackupDataPreparation;
	using PostSharp;
	using telnorix.EntityBase.Common;
	using telnorix.EntityBase.Interfaces;
	using ELVATEC.Base.Interfaces;

	/// <summary>
	/// One configuration row. Edits are detected by hashing all six stored fields, and validation
	/// is handed to the attached Config object.
	/// </summary>
	[ELVATEC.Base.Logging.BackupDataPreparation.DisplayGroup(Resources.SystemConfigurations),
	AppIgnore]
	public class SystemConfig : ELVATEC.Base.Interfaces.ISystemConfig, telnorix.EntityBase.Interfaces.IDetectChangesEntity, telnorix.EntityBase.Interfaces.IValidatingEntity
	{
		private string _checkSum;
		private int _cfg_id;
		private string _cfg_name;
		private string _cfg_default_value;
		private string _cfg_value;
		private string _cfg_description;
		private string _cfg_type;
		private ELVATEC.Base.Interfaces.ISOPCSystemConfig _config;
		
		/// <summary>
        /// Constructor
        /// </summary>
        public SystemConfig()
        {
            _checkSum = string.Empty;
			// Taken while every field is still 0 or null, so a new instance reads as not dirty
			// until a property is assigned.
			SetInitialObjectState();
        }
	

		#region  Properties

        #region ConfigId

        /// <summary>
        /// Gets or sets the <see cref="System.Int32"/> value for the property ConfigId
        /// </summary>		
        [Display(Name = "cfg_id" + "_Name", Description = "cfg_id" + "_Description", ResourceType = typeof(Resources)),
		PrimaryKey,
		InverseKey
		]
		
        public int ConfigId
        {
            [DebuggerStepThrough,ELVATECTrace]
            get { return _cfg_id; }
            set { _cfg_id = value; }
        }
        #endregion


        #region cfg_name

        /// <summary>
        /// Gets or sets the <see cref="System.String"/> value for the property cfg_name
        /// </summary>		
        [Display(Name = "cfg_name" + "_Name", Description = "cfg_name" + "_Description", ResourceType = typeof(Resources)),
		RequiredField,
		StringLength(127)
		]
		
        public string cfg_name
        {
            [DebuggerStepThrough,ELVATECTrace]
            get { return _cfg_name; }
            // Setters enforce nothing; RequiredField and StringLength only take effect where a
            // validator reads these attributes.
            set { _cfg_name = value; }
        }
        #endregion


        #region cfg_default_value

        /// <summary>
        /// Gets or sets the <see cref="System.String"/> value for the property cfg_default_value
        /// </summary>		
        [Display(Name = "cfg_default_value" + "_Name", Description = "cfg_default_value" + "_Description", ResourceType = typeof(Resources)),
		StringLength(255)
		]
		
        public string cfg_default_value
        {
            [DebuggerStepThrough,ELVATECTrace]
            get { return _cfg_default_value; }
            set { _cfg_default_value = value; }
        }
        #endregion


        #region cfg_value

        /// <summary>
        /// Gets or sets the <see cref="System.String"/> value for the property cfg_value
        /// </summary>		
        [Display(Name = "cfg_value" + "_Name", Description = "cfg_value" + "_Description", ResourceType = typeof(Resources)),
		RequiredField,
		StringLength(511)
		]
		
        public string cfg_value
        {
            [DebuggerStepThrough,ELVATECTrace]
            get { return _cfg_value; }
            set { _cfg_value = value; }
        }
        #endregion


        #region cfg_description

        /// <summary>
        /// Gets or sets the <see cref="System.String"/> value for the property cfg_description
        /// </summary>		
        [Display(Name = "cfg_description" + "_Name", Description = "cfg_description" + "_Description", ResourceType = typeof(Resources)),
		StringLength(500)
		]
		
        public string cfg_description
        {
            [DebuggerStepThrough,ELVATECTrace]
            get { return _cfg_description; }
            set { _cfg_description = value; }
        }
        #endregion


        #region cfg_type

        /// <summary>
        /// Gets or sets the <see cref="System.String"/> value for the property cfg_type
        /// </summary>		
        [Display(Name = "cfg_type" + "_Name", Description = "cfg_type" + "_Description", ResourceType = typeof(Resources)),
		RequiredField,
		StringLength(255)
		]
		
        public string cfg_type
        {
            [DebuggerStepThrough,ELVATECTrace]
            get { return _cfg_type; }
            set { _cfg_type = value; }
        }
        #endregion
		#endregion


		#region IDetectChanges, IValidatingEntity Interfaces implementation
		/// <summary>
		/// Stores the current property values as the baseline for change detection.
		/// </summary>
		public void SetInitialObjectState()
		{
			_checkSum = GetObjectState();
		}

		/// <summary>
		/// Gets a value indicating whether entity properties have been modified.
		/// </summary>
		public bool IsDirty
		{
			// Hashes are compared, not a flag, so a value changed and then restored reads as clean
			// again.
			get { return _checkSum != GetObjectState(); }
		}
		
		#region Helper methods
		/// <summary>
		/// Get entity property values.
		/// </summary>
		/// <returns> String value represented entity values. </returns>
		private string GetObjectState()
		{
			StringBuilder stringResult = new StringBuilder();
			// Fields are concatenated in declaration order without separators, and a null string
			// adds nothing. A new property must be appended here or its edits will not set
			// IsDirty.
			stringResult.Append(this.ConfigId);			
			stringResult.Append(this.cfg_name);			
			stringResult.Append(this.cfg_default_value);			
			stringResult.Append(this.cfg_value);			
			stringResult.Append(this.cfg_description);			
			stringResult.Append(this.cfg_type);
			
			return CryptoHelper.CreateMD5Hash(stringResult.ToString(), Encoding.UTF8);
		}
		#endregion

		/// <summary>
		/// Gets or sets the system configuration object
		/// </summary>
		public ELVATEC.Base.Interfaces.ISOPCSystemConfig Config
		{
			// Config is not part of the hash, so assigning it never makes the entity dirty.
			get { return _config; }
			set { _config = value; }
		}

		/// <summary>
		/// Entity validator method
		/// </summary>
		public void ValidateEntity()
		{
			EntityValidationHandler handler;
			// Without a Config, validation does nothing and no error is reported.
			if (Config != null)
			{
				handler = new EntityValidationHandler(Resources.Error_in_System_Configuration);
				// Validate fills the handler's message before ReportValidationErrorMessage acts on
				// it, so the two calls must stay in this order.
				this.Config.Validate(handler.ValidationErrorMessage);
				handler.ReportValidationErrorMessage();
			}
		}

		public class ColumnNames
		{
		}
		#endregion
	}
}
