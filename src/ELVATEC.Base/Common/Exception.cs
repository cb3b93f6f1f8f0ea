/*
 * Exception type whose constructors pass their arguments unchanged to System.Exception.
 */
namespace ELVATEC.Base.Common
{
    public class Exception : System.Exception
    {
        public Exception()
        {
        }

        public Exception(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Here inner has this namespace's Exception type, not System.Exception.
        /// </summary>
        public Exception(string message, Exception inner)
            : base(message, inner)
        {
        }
    }
}
