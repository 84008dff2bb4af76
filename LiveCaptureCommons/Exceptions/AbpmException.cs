/*
 * A device error that carries one of the Type categories in ErrorType, which only the constructor
 * can set; the message is whatever DescriptionExtension.Description returns for that category.
 */
using System;
using LiveCaptureCommons.Extensions;

namespace LiveCaptureCommons.Exceptions
{
    public class AbpmException : Exception
    {
        public enum Type
        {
            DeviceNotFound,
            DeviceNotAuthorized,
            DifferentPatient,
            InitializeError,
            NoDataToDownload,
            DownloadError,
            UploadError,
            Generic
        }

        private Type type;

        public Type ErrorType
        {
            get => type;
            private set => type = value;
        }

        public AbpmException(Type type) : base(DescriptionExtension.Description(type)) => ErrorType = type;
    }
}
