/*
 * Repository for SystemApplicationFunctionalitie entities; reads and writes come unchanged from
 * GenericRepository.
 */
namespace ELVATEC.Data {
	public class SystemApplicationFunctionalitieRepository : GenericRepository<SystemApplicationFunctionalitie> {
		public SystemApplicationFunctionalitieRepository(Entities context)
			: base(context) {
		}
	}
}
