
/*
 * Typed repository for PMVCommand; it only hands the Entities context to its generic base.
 */
namespace ELVATEC.Data {
	public class PMVCommandRepository : GenericRepository<PMVCommand> {
		public PMVCommandRepository(Entities context)
			: base(context) {
		}
	}
}
