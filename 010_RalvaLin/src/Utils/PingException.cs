/*
 * Exception type that only passes its message to Exception.
 */
using System;

namespace RalvaLin.Utils
{
    public class PingException : Exception
    {
        public PingException(string message)
            : base(message)
        {

        }
    }
}
