/*
 * Defines an exception type that carries only a message.
 */
using System;

namespace BrabeRix.Utils
{
    class PingException:Exception
    {
        public PingException(string message):base(message) { }
    }
}
