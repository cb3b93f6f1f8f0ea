/*
 * Fetches one Alert by its tal_key through a unit of work resolved from the Unity container, and
 * declares an empty nested ColumnNames class.
 */
namespace ELVATEC.Data 
{
    using System.Linq.Expressions;
    
    using global::telnorix.EntityBase;
    using global::telnorix.EntityBase.Interfaces;
    using global::LinqKit;
    using System.Data.Entity;
    using global::telnorix.Base;
    using Unity;
    using System.Linq;
    
public partial class Alert : IDetectChangesEntity
{
/// <summary>
/// Gets a Alert instance by it's Id
/// </summary>
/// <param name="alertId"></param>
internal static Alert Get(int alertId)
{
using (var q = UnityHelper.Container.Resolve<UnitOfWork>())
{
// Returns the first Alert whose tal_key equals alertId, or null when none matches, before the
// using block disposes the unit of work.
return q.AlertRepository.Get(r => r.tal_key == alertId).FirstOrDefault();
}
}
				public class ColumnNames {
					
		public ColumnNames()
		{
		}
	}
}
}
