/*
 * Adds three properties to the partial Alert class, each a plain alias over a field of the class,
 * so reading or writing the property reads or writes that field directly.
 */
namespace ELVATEC.Data
{
    using System;
    using System.Data.Entity;
    using telnorix.EntityBase.Interfaces;

    #region Alert 实体
    /// <summary>
    /// Alert 实体
    /// </summary>
    public partial class Alert : IDetectChangesEntity
    {
        #region 属性 - tal_owner_id(业主_id)

        /// <summary>
        /// 业主_id
        /// </summary>
        public int tal_owner_id
        {
            // Shares storage with ownerId, so both names always hold the same value.
            get { return this.ownerId; }
            set { this.ownerId = value; }
        }

        #endregion


        #region 属性 - tal_date_last_modify(最近一次修改时间)

        /// <summary>
        /// 最近一次修改时间
        /// </summary>
        public DateTime? tal_date_last_modify
        {
            // Backed by closedDate, so assigning a modify time also sets closedDate, and null
            // clears both.
            get { return this.closedDate; }
            set { this.closedDate = value; }
        }

        #endregion


        #region 属性 - tal_modifier_id(最近一次修改人_id)

        /// <summary>
        /// 最近一次修改人_id
        /// </summary>
        public int? tal_modifier_id
        {
            // Backed by eventId, so the modifier id and eventId are one stored value.
            get { return this.eventId; }
            set { this.eventId = value; }
        }

        #endregion


    }
    #endregion
}
