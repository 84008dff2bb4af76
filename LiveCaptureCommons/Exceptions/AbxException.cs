/*
 * An ABX recorder packet that can't be read.
 */
using System;

namespace LiveCaptureCommons.Exceptions
{
    public class AbxException : Exception
    {
        public AbxException(string message) : base(message) { }
    }
}
