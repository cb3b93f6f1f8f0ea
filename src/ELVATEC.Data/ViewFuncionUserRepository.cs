/*
 * Repository for ViewFuncionUser entities; reads and writes come unchanged from GenericRepository.
 */
namespace ELVATEC.Data {
	public class ViewFuncionUserRepository : GenericRepository<ViewFuncionUser> {
		public ViewFuncionUserRepository(Entities context)
			: base(context) {
		}
	}
}
