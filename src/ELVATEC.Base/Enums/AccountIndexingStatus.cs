/*
 * Indexing state of an account with non-contiguous values (DEINDEXED 0, INDEXING 1, DEINDEXING 2,
 * INDEXED 100), so any range check by value skips 3 to 99.
 */
using System.ComponentModel;

namespace ELVATEC.Base.Enums
{
    public enum AccountIndexingStatus
    {
        [DescriptionAttribute("ID_AccountIndexingStatus_deindexed")]
        DEINDEXED = 0,
        [DescriptionAttribute("ID_AccountIndexingStatus_indexed")]
        INDEXED = 100,
        [DescriptionAttribute("ID_AccountIndexingStatus_indexing")]
        INDEXING = 1,
        [DescriptionAttribute("ID_AccountIndexingStatus_deindexing")]
        DEINDEXING = 2,
    }
}
