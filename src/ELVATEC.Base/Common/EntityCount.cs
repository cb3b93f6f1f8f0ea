using ELVATEC.Base.Interfaces;

namespace ELVATEC.Base.Common
{
    /// <summary>
    /// entity統計類
    /// </summary>
    public class EntityCount : IEntityCount
    {
        

        #region IEntityCount 成员


        /// <summary>
        /// 屬性名
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 統計到的記錄數
        /// </summary>
        public int Count { get; set; }

        /// <summary>
        /// 用戶自定義的數據。
        /// </summary>
        public object CustomData { get; set; }

        #endregion

        /// <summary>
        /// 欄位名稱定義
        /// </summary>
        public class ColumnNames
        {
        }

        
    }
    
}
