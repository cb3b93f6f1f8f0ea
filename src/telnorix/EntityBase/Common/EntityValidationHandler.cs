using System;
using System.Collections.Generic;
using telnorix.EntityBase.Exceptions;

namespace telnorix.EntityBase.Common
{
    /// <summary>
    /// Collects the messages of a validation and reports them at once.
    /// </summary>
    public class EntityValidationHandler
    {
        private readonly string m_title;
        private readonly List<string> m_errors = new List<string>();

        public EntityValidationHandler(string title)
        {
            m_title = title;
        }

        /// <summary>
        /// Validation feedback: keeps the message of a failed check.
        /// </summary>
        public void ValidationErrorMessage(bool isValid, string message)
        {
            if (!isValid)
            {
                m_errors.Add(message);
            }
        }

        /// <summary>
        /// Throws an <see cref="EntityValidationException"/> when messages were collected.
        /// </summary>
        public void ReportValidationErrorMessage()
        {
            if (m_errors.Count > 0)
            {
                throw new EntityValidationException(m_title, String.Join(Environment.NewLine, m_errors));
            }
        }

        /// <summary>
        /// Hands the result of a check to the feedback delegate, if any.
        /// </summary>
        public static void HandleValidation(bool isValid, string message, Action<bool, string> feedbackDelegate)
        {
            if (feedbackDelegate != null)
            {
                feedbackDelegate(isValid, message);
            }
        }
    }
}
