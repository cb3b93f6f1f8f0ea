/*
 * Repository for SystemDiaryRowType entities; reads and writes come unchanged from
 * GenericRepository.
 */
namespace ELVATEC.Data {
	public class SystemDiaryRowTypeRepository : GenericRepository<SystemDiaryRowType> {
		public SystemDiaryRowTypeRepository(Entities context)
			: base(context) {
		}
	}
}
