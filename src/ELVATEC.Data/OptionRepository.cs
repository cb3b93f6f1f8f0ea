/*
 * Repository for Option entities; reads and writes come unchanged from GenericRepository.
 */
namespace ELVATEC.Data {
	public class OptionRepository : GenericRepository<Option> {
		public OptionRepository(Entities context)
			: base(context) {
		}
	}
}
