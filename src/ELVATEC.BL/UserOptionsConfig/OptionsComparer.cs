/*
 * Treats two Option records as equal when their opt_option_id values match, so hash-based
 * collections taking this comparer group them by id.
 */
using System.Collections.Generic;
using ELVATEC.Data;

namespace ELVATEC.BL.UserOptionsConfig
{
    class OptionsComparer : IEqualityComparer<Option>
    {
        public bool Equals(Option x, Option y)
        {
            return x.opt_option_id == y.opt_option_id;
        }

        public int GetHashCode(Option codeh)
        {
            // Hashing only the id keeps equal options in the same bucket, matching Equals.
            int hCode = codeh.opt_option_id;
            return hCode.GetHashCode();
        }
    }
}
