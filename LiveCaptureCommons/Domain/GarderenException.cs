/*
 * Exception for library errors that carries only a message, passed unchanged to the base Exception
 * constructor.
 */
namespace LiveCaptureCommons.Domain
{
    using System;
    using Newtonsoft.Json;

    public class GarderenException : Exception
    {
        #region Constructors

        public GarderenException(string message) : base(message)
        {
        }

        #endregion
    }
}
