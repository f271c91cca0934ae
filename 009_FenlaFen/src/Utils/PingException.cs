/*
 * Exception subclass that carries only a message, handed to the base Exception.
 */
using System;

namespace FenlaFen.Utils
{
    class PingException : Exception
    {
        public PingException(string message)
            :base(message)
        { }
    }
}
