using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Text;
using ELVATEC.Base;
using telnorix.EntityBase.Interfaces;
using telnorix.Base;


namespace ELVATEC.Data
{
    /// <summary>
    /// Entity for one combo item with three alert collections; it keeps a hash of its scalar values
    /// so callers can tell whether it changed.
    /// </summary>
    [Serializable]
    public class ComboItem : IDetectChangesEntity
    {
        /// <summary>
        /// Baseline hash from the last SetInitialObjectState call; IsDirty compares the current
        /// hash against it.
        /// </summary>
        private String _checkSum;

        private Int32 _sciKey;
        private Int32 _sciComboId;
        private String _sciItem;
        private System.Nullable<Int32> _sciParentId;
        private System.Nullable<Int32> _sciOrder;
        private ICollection<Alert> _tAlerts;
        private ICollection<Alert> _tAlerts1;
        private ICollection<Alert> _tAlerts2;
        public ComboItem()
        {
            this._checkSum = string.Empty;
            this.t_alerts = new HashSet<Alert>();
            this.t_alerts1 = new HashSet<Alert>();
            this.t_alerts2 = new HashSet<Alert>();
            // The baseline is taken after the defaults are set, so a freshly built item reads as
            // not dirty. Assigning properties later without calling SetInitialObjectState again
            // makes IsDirty true.
            this.SetInitialObjectState();
        }
        public Int32 sci_key
        {
            get
            {
                return this._sciKey;
            }
            set
            {
                this._sciKey = value;
            }
        }
        public Int32 sci_combo_id
        {
            get
            {
                return this._sciComboId;
            }
            set
            {
                this._sciComboId = value;
            }
        }
        public String sci_item
        {
            get
            {
                return this._sciItem;
            }
            set
            {
                this._sciItem = value;
            }
        }
        public System.Nullable<Int32> sci_parent_id
        {
            get
            {
                return this._sciParentId;
            }
            set
            {
                this._sciParentId = value;
            }
        }
        public System.Nullable<Int32> sci_order
        {
            get
            {
                return this._sciOrder;
            }
            set
            {
                this._sciOrder = value;
            }
        }
        /// <summary>
        /// Changes to this collection and the other two alert collections never affect IsDirty,
        /// because GetObjectState leaves them out.
        /// </summary>
        public virtual ICollection<Alert> t_alerts
        {
            get
            {
                return this._tAlerts;
            }
            set
            {
                this._tAlerts = value;
            }
        }
        public virtual ICollection<Alert> t_alerts1
        {
            get
            {
                return this._tAlerts1;
            }
            set
            {
                this._tAlerts1 = value;
            }
        }
        public virtual ICollection<Alert> t_alerts2
        {
            get
            {
                return this._tAlerts2;
            }
            set
            {
                this._tAlerts2 = value;
            }
        }
        /// <summary>
        /// Call after loading or saving so the current values become the new baseline for IsDirty.
        /// </summary>
        public void SetInitialObjectState()
        {
            _checkSum = GetObjectState();
        }
        public Boolean IsDirty
        {
            get
            {
                // The hash is rebuilt on every read, so each check costs one MD5 over the current
                // values.
                return this._checkSum != this.GetObjectState();
            }
        }
        private String GetObjectState()
        {
            // The five scalar values are appended with no separators, and a null parent or order
            // appends nothing. For example, key 5, combo 2, item "A", parent null and order 3 give
            // "52A3", which is then hashed as UTF-8.
            StringBuilder objString = new StringBuilder();
            objString.Append(this.sci_key);
            objString.Append(this.sci_combo_id);
            objString.Append(this.sci_item);
            objString.Append(this.sci_parent_id);
            objString.Append(this.sci_order);
            return CryptoHelper.CreateMD5Hash(objString.ToString(), Encoding.UTF8);
        }
        public class ColumnNames
        {
        }


    }
}
