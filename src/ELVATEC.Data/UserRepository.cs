/*
 * Repository for User entities; reads and writes come unchanged from GenericRepository.
 */
namespace ELVATEC.Data {
	public class UserRepository : GenericRepository<User> {
		public UserRepository(Entities context)
			: base(context) {
		}
	}
}
