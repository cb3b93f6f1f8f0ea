/*
 * Checks whether a user may use an application function by querying sp_capabilities through a
 * Data.Entities context that is disposed after the call.
 */
using System.Linq;
using PostSharp.Aspects;

namespace ELVATEC.BL
{
    public static class Capabilities
    {
		[LogFunction]
        public static bool Check(int user_id, int app_func_id)
        {
            int res = 0;

            using (Data.Entities elvatec_ent = new Data.Entities())
            {
                // An empty or null result becomes 0, so only a returned 1 grants access.
                res = elvatec_ent.sp_capabilities(user_id, app_func_id).FirstOrDefault() ?? 0;
            }

            return res == 1;
        }
    }
}
