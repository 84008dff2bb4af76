/*
 * Holds a PDF-export service in a static field, so an assignment made through the class applies to
 * every instance. The constructor does nothing.
 */
using System.Runtime.CompilerServices;

namespace LiveCaptureCommons.Helpers
{
    public class EcgPdfExportHelper
    {
        private static Interfaces.IEcgPdfExportService service;
        public static Interfaces.IEcgPdfExportService Service { set => service = value; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public EcgPdfExportHelper()
        {
        }
    }
}
