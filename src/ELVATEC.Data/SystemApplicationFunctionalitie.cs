/*
 * Entity holding a key, a description, a type and related menu items, which notices unsaved edits
 * by comparing an MD5 hash of its three scalar fields with a hash stored as the baseline.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using telnorix.Base;
using PostSharp.Aspects;
using ELVATEC.Base;

namespace ELVATEC.Data
{
	public class SystemApplicationFunctionalitie : telnorix.EntityBase.Interfaces.IDetectChangesEntity 
		{
		private string _checkSum;

		public SystemApplicationFunctionalitie()
		{
			_checkSum = String.Empty;

			{
				this.sys_menu_items = new HashSet< MenuItem >();
				// Stores the hash of the default field values, so a newly built object reports
				// IsDirty as false.
				SetInitialObjectState();

			}
		}
			
		[Key]
		public int	saf_key { get; set; }
			
		public string	saf_description { get; set; }
			
		public short	saf_type { get; set; }
			
		public virtual ICollection<MenuItem> sys_menu_items { get; set; }
			
		public class ColumnNames
		{
		}
			#region IDetectChangesEntity implementation
			
		public void SetInitialObjectState()
		{
			_checkSum = GetObjectState();
		}
			
		public bool IsDirty
		{
			// Rehashes on every read. Edits to sys_menu_items never change the result, since only
			// scalar fields are hashed.
			get { return _checkSum != GetObjectState(); }
		}
			
		private string GetObjectState()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append( saf_key );
			sb.Append( saf_description );
			sb.Append( saf_type );
			return telnorix.Base.CryptoHelper.CreateMD5Hash( sb.ToString(), Encoding.UTF8);
		}
			#endregion
	}
}
