/*
 * The report that EcgQrsDetectionHelper fills.
 */
namespace LiveCaptureCommons.Helpers
{
    public class EcgReport
    {
    }
}
