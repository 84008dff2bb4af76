/*
 * Declares a static CRC-8 lookup-table field, which stays null until assigned, and an empty
 * constructor.
 */
using System.Runtime.CompilerServices;

namespace LiveCaptureCommons.Helpers
{
    public class Crc8Helper
    {
        private static byte[] Crc8Table;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Crc8Helper()
        {
        }
    }
}
