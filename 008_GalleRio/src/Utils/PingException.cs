/*
 * Defines an exception type whose only data is the base Exception message.
 */
using System;

namespace GalleRio.Utils
{
    class PingException : Exception
    {
        public PingException(string message) : base(message)
        {
        }
    }
}
