/*
 * Holds an alert's data as a serializable entity: backing fields for its values, the users, event
 * and combo items linked to it, and its tasks, diary rows and PMV commands. The constructor sets
 * defaults and empty collections, then calls SetInitialObjectState. The key, protocol id and
 * insert date are exposed through plain get/set properties.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using telnorix.EntityBase.Interfaces;
using System.Data.Entity;
using System.Dynamic;
using ELVATEC.Base;
using LinqKit;

namespace ELVATEC.Data
{
	// Alert
	[Serializable]
	public partial class Alert : IDetectChangesEntity
	{
		private string _checkSum = String.Empty;

		private int ownerId;
		private DateTime? closedDate;
		private int? eventId;
		private int? alertMediaId;
		private string description;
		private string subject;
		private int? alertEventTypeId;
		private int? alertEventSubtypeId;
		private string eventLocation;
		private string description2;
		private short isDraft;
		private string alertMediaOther;
		private string alertEventSubtypeOther;
		private int rowCount;
		private string closureNote;
		private int? civilProtectionEventId;
		private ComboItem sysComboItem;
		private ComboItem secondComboItem;
		private ComboItem comboItemValue;
		private User creator;
		private User assignee;
		private Event civilProtectionEvents;
		private ICollection<Task> tasks;
		private ICollection<DiaryRow> diaryRows;
		private ICollection<PMVCommand> pmvCommands;

		public Alert()
		{
			// A new alert starts with a draft flag of 0 and a status of 1.
			tal_is_draft = 0;
			tal_status = 1;
			// Empty sets instead of null let callers add items without checking for null first.
			t_tasks = new HashSet<Task>();
			t_diary = new HashSet<DiaryRow>();
			t_pmv_commands = new HashSet<PMVCommand>();
			// Called last, so the defaults above are already assigned when it runs.
			SetInitialObjectState();
		}

		#region Primitive properties
		private int talKeyValue;
		/// <summary>
		/// These accessors read and write the backing field directly, with no validation or change
		/// notification.
		/// </summary>
		public int tal_key
		{
			get { return talKeyValue; }
			set { talKeyValue = value; }
		}

		private string protocolIdValue;
		public string tal_protocol_id
		{
			get { return protocolIdValue; }
			set { protocolIdValue = value; }
		}

		private DateTime dateInsertValue;
		public DateTime tal_date_insert
		{
			get { return dateInsertValue; }
			set { dateInsertValue = value; }
		}
		#endregion
	}
}
