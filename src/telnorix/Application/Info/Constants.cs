/*
 * Holds the names of the application's diagnostic levels (log categories) as string constants, so
 * callers refer to a level by a member instead of typing its text. Each value is the member name
 * without its Level prefix; for example, LevelGUI is "GUI". Because these are const, their values
 * are compiled into every assembly that uses them, and those assemblies must be rebuilt when a
 * value changes.
 */
namespace telnorix.Application.Info
{
    /// <summary>
    /// Names of the diagnostic levels (log categories) of the application.
    /// </summary>
    public static class Constants
    {
        /// <summary>
        /// String comparison with == is exact and case-sensitive, so a value here must keep the
        /// same spelling and case as any level name it is compared with.
        /// </summary>
        public const string LevelAddinComplaint = "AddinComplaint";
        public const string LevelApplicationMenu = "ApplicationMenu";
        public const string LevelAuthorized = "Authorized";
        public const string LevelBSC = "BSC";
        /// <summary>
        /// The value keeps the member's own spelling, Cashe, as do LevelCashe and LevelESBCashe.
        /// </summary>
        public const string LevelBSCCashe = "BSCCashe";
        public const string LevelCall = "Call";
        public const string LevelCallError = "CallError";
        public const string LevelCallGraph = "CallGraph";
        public const string LevelCashe = "Cashe";
        public const string LevelClickWhereInfo = "ClickWhereInfo";
        public const string LevelColorBoolean = "ColorBoolean";
        public const string LevelCreatePrMaId = "CreatePrMaId";
        public const string LevelCrm = "Crm";
        public const string LevelCrmCame = "CrmCame";
        public const string LevelCrmOrder = "CrmOrder";
        public const string LevelCrmOrigin = "CrmOrigin";
        public const string LevelCrmToStatus = "CrmToStatus";
        public const string LevelDataContext = "DataContext";
        public const string LevelDataRetrieve = "DataRetrieve";
        public const string LevelDbBasics = "DbBasics";
        public const string LevelESBCashe = "ESBCashe";
        public const string LevelESBConnector = "ESBConnector";
        public const string LevelEntityGenerate = "EntityGenerate";
        public const string LevelFakeOrder = "FakeOrder";
        public const string LevelGUI = "GUI";
        public const string LevelMail = "Mail";
        public const string LevelMemoryUsage = "MemoryUsage";
        public const string LevelPostCommitGenerate = "PostCommitGenerate";
        public const string LevelProcessInformation = "ProcessInformation";
        public const string LevelProfileExtendList = "ProfileExtendList";
        public const string LevelRoles = "Roles";
        public const string LevelUINull = "UINull";
        public const string LevelUnauthorized = "Unauthorized";
        public const string LevelUnfinished = "Unfinished";
        public const string LevelUserLog = "UserLog";
    }
}
