/*
 * Repository for Alert entities; reads and writes come unchanged from GenericRepository.
 */
namespace ELVATEC.Data {
	public class AlertRepository : GenericRepository<Alert> {
		public AlertRepository(Entities context)
			: base(context) {
		}
	}
}
