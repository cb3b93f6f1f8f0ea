using System.Data.Entity;
using telnorix.EntityBase;
using PostSharp.Aspects;

namespace ELVATEC.Data
{
    /// <summary>
    /// Repository for SysOptionType
    /// 参数配置值类型
    /// </summary>
    [Log]
    public class SysOptionTypeRepository : GenericRepository<SysOptionType>
    {
        #region Constructors
    
        /// <summary>
        /// Initializes a new instance of the <see cref="SysOptionTypeRepository" /> class.
        /// </summary>
        /// <param name="context">The context.</param>
        public SysOptionTypeRepository(Entities context)
            : base(context)
        {
        }
    
        #endregion Constructors
    }
}
