/*
 * Contract for a CRC-32 over a byte array, returned in a long, which fits every unsigned 32-bit
 * value.
 */
namespace LiveCaptureCommons.Interfaces
{
    public interface ICrc32
    {
        long Crc32(byte[] bytes);
    }
}
