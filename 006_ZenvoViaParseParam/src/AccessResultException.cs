/*
 * Declares an internal exception type holding a message and an optional causing exception.
 */
using System;

namespace ZenvoVia.ParseParam
{
    class AccessResultException :Exception
    {
        public AccessResultException(string message)
            : base(message)
        {

        }

        /// <summary>
        /// Keeps the cause as InnerException.
        /// </summary>
        public AccessResultException(string message, Exception innerException)
            : base(message, innerException)
        {

        }
    }
}
