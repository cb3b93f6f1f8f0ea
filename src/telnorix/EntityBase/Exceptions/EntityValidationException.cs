using System;

namespace telnorix.EntityBase.Exceptions
{
    /// <summary>
    /// An entity failed its validation.
    /// </summary>
    public class EntityValidationException : Exception
    {
        public EntityValidationException(string message, string detailedMessage)
            : base(message)
        {
            DetailedMessage = detailedMessage;
        }

        /// <summary>
        /// The messages of the failed checks.
        /// </summary>
        public string DetailedMessage { get; private set; }
    }
}
