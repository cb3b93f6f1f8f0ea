namespace ELVATEC.BL
{
    /// <summary>
    /// Codes of the alert workflow
    /// </summary>
    public static class EnumExtension
    {
        /// <summary>
        /// Alert status (tal_status)
        /// </summary>
        public enum AlertStatus
        {
            /// <summary>
            /// tal_status values are ordered: Events.Get treats any alert whose status is below 10
            /// (Chiusura) as still open.
            /// </summary>
            Presa_In_Carico = 2,
            Chiusura = 10
        }

        /// <summary>
        /// Diary row types of the alert workflow
        /// </summary>
        public enum EventType
        {
            CloseAlert = 2040
        }
    }

    /// <summary>
    /// Alert status (tal_status) set when an alert is assigned to a civil-protection event
    /// </summary>
    public enum TALStatus
    {
        /// <summary>
        /// At 3, between Presa_In_Carico and Chiusura, an alert assigned to an event still counts
        /// as open in Events.Get.
        /// </summary>
        Processed = 3
    }

    /// <summary>
    /// Capability arguments of <see cref="Users.CheckCapability"/>
    /// </summary>
    public static class UserCapability
    {
        /// <summary>
        /// Deleting a user: another administrator, users manager and functions manager must remain
        /// </summary>
        public const int delete = (int)ELVATEC.Base.Enums.CapabilityTypes.Any;
    }
}
