/*
 * Holds one menu entry's values and tracks whether they have changed since a baseline. The
 * constructor fills in defaults and then records that state as the baseline, so a new item starts
 * out not dirty. SetInitialObjectState and IsDirty both go through GetObjectState, which hashes
 * the scalar properties. Calling SetInitialObjectState again, for example after saving or loading,
 * makes the current values the new baseline.
 */
#region

using System;
using System.Text;
using telnorix.Base;

#endregion

namespace ELVATEC.Data
{
    [Serializable]
    public class MenuItem : telnorix.EntityBase.Interfaces.IDetectChangesEntity
    {
        /// <summary>
        /// Hash of the state recorded by the last SetInitialObjectState call, which IsDirty
        /// compares against the current hash.
        /// </summary>
        private string _checkSum; //FOR IDetectChangesEntity

        #region Constructor
        /// <summary>
        /// Default values for a new item: type 1, parent 0, level 1, order 10, saf id 0.
        /// </summary>
        public MenuItem()
        {
            smi_type = 1;
            smi_parent_id = 0;
            smi_level = 1;
            smi_order = 10;
            smi_saf_id = 0;
            _checkSum = string.Empty;
            // This must run after the defaults are assigned. If it ran earlier, the baseline would
            // hold the zero values and a new item would report IsDirty as true.
            SetInitialObjectState();
        }
        #endregion

        #region Internal Fields
        private int _smiKey;

        private string _smiDescription;

        private short _smiType;

        private string _smiValue;

        private int _smiParentId;

        private short _smiLevel;

        private short _smiOrder;

        private string _smiTarget;

        private string _smiIcon;

        private int _smiSafId;

        /// <summary>
        /// This reference is not part of GetObjectState, so changing it never makes IsDirty true.
        /// </summary>
        private SystemApplicationFunctionalitie _sysAppFunctionalities;
        #endregion

        #region Public Properties

        public int smi_key
        {
            get
            {
                return _smiKey;
            }
            set
            {
                _smiKey = value;
            }
        }

        public string smi_description
        {
            get
            {
                return _smiDescription;
            }
            set
            {
                _smiDescription = value;
            }
        }

        public short smi_type
        {
            get
            {
                return _smiType;
            }
            set
            {
                _smiType = value;
            }
        }

        public string smi_value
        {
            get
            {
                return _smiValue;
            }
            set
            {
                _smiValue = value;
            }
        }

        public int smi_parent_id
        {
            get
            {
                return _smiParentId;
            }
            set
            {
                _smiParentId = value;
            }
        }

        public short smi_level
        {
            get
            {
                return _smiLevel;
            }
            set
            {
                _smiLevel = value;
            }
        }

        public short smi_order
        {
            get
            {
                return _smiOrder;
            }
            set
            {
                _smiOrder = value;
            }
        }

        public string smi_target
        {
            get
            {
                return _smiTarget;
            }
            set
            {
                _smiTarget = value;
            }
        }

        public string smi_icon
        {
            get
            {
                return _smiIcon;
            }
            set
            {
                _smiIcon = value;
            }
        }

        public int smi_saf_id
        {
            get
            {
                return _smiSafId;
            }
            set
            {
                _smiSafId = value;
            }
        }

        public virtual SystemApplicationFunctionalitie sys_app_functionalities
        {
            get
            {
                return _sysAppFunctionalities;
            }
            set
            {
                _sysAppFunctionalities = value;
            }
        }

        #endregion

        #region IDetectChangesEntity Members

        /// <summary>
        /// Call this after populating the properties, for example when loading from storage, so
        /// that only later edits count as changes.
        /// </summary>
        public void SetInitialObjectState()
        {
            _checkSum = GetObjectState();
        }

        /// <summary>
        /// Rebuilds the hash each time it is read, so it reflects the current property values
        /// rather than tracking setter calls. Setting a property back to its old value makes it
        /// false again.
        /// </summary>
        public bool IsDirty
        {
            get
            {
                return _checkSum != GetObjectState();
            }
        }

        /// <summary>
        /// Appends the ten scalar properties in a fixed order with no separators. A null string
        /// appends nothing, so a null value and an empty one give the same state. With the defaults
        /// and no strings set, the text is "0101100".
        /// </summary>
        private string GetObjectState()
        {
            StringBuilder _tempstr = new StringBuilder();
            _tempstr.Append(smi_key);
            _tempstr.Append(smi_description);
            _tempstr.Append(smi_type);
            _tempstr.Append(smi_value);
            _tempstr.Append(smi_parent_id);
            _tempstr.Append(smi_level);
            _tempstr.Append(smi_order);
            _tempstr.Append(smi_target);
            _tempstr.Append(smi_icon);
            _tempstr.Append(smi_saf_id);
            // Only the hash is kept in _checkSum, not the concatenated text.
            return CryptoHelper.CreateMD5Hash(_tempstr.ToString(), Encoding.UTF8);
        }

        #endregion


        public class ColumnNames
        {
        }
    }
}
