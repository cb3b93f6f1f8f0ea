/*
 * Adds three properties to the partial Alert class, each a plain getter and setter over its own
 * backing field, with no checks applied.
 */
using System;
using telnorix.EntityBase;
using telnorix.EntityBase.Interfaces;
using telnorix.Base;
using System.ComponentModel.DataAnnotations;
using ELVATEC.Base;
using ELVATEC.Data;

namespace ELVATEC.Data
{
    public partial class Alert : IDetectChangesEntity
    {


        public virtual ComboItem sys_combo_items
        {
            get { return sysComboItem; }
            set { sysComboItem = value; }
        }



        /// <summary>
        /// 预警ID
        /// </summary>
        public   Nullable<int> tal_civil_protection_event_id
        {
            get { return civilProtectionEventId; }
            set { civilProtectionEventId = value; }
        }
        /// <summary>
        /// Stored in a separate field from sys_combo_items, so the two combo items can be set
        /// independently.
        /// </summary>
        public virtual ComboItem sys_combo_items1
        {
            get { return secondComboItem; }
            set { secondComboItem = value; }
        }
    }
}
