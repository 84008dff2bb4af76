/*
 * Static holder for a platform CRC-32 service, assignable but not readable.
 */
namespace LiveCaptureCommons.Helpers
{
    public static class Crc32Helper
    {
        private static Interfaces.ICrc32 service;
        public static Interfaces.ICrc32 Service { set => service = value; }
    }
}
