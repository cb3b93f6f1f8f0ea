using System;

namespace ELVATEC.Base.Interfaces
{
    /// <summary>
    /// Una voce tipizzata della configurazione di sistema legata alla sua riga
    /// </summary>
    public interface ISOPCSystemConfig : ISysCfg
    {
        ISystemConfig SystemConfigEntity { get; set; }
        /// <summary>
        /// Results go to the delegate as a flag and a message, not as a return value.
        /// </summary>
        void Validate(Action<bool, string> feedbackDelegate);
    }
}
