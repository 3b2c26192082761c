/*
 * Exception for manikin errors; it carries only a message.
 */
using System;

namespace LordaLor
{
    public class ManikinException : Exception
    {
        public ManikinException(string message) : base(message)
        {
        }
    }
}
