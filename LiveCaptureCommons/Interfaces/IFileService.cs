/*
 * Contract for writing a whole byte array to a named file and reading one back.
 */
namespace LiveCaptureCommons.Interfaces
{
    public interface IFileService
    {
        void WriteAllBytes(string filename, byte[] bytes);

        byte[] ReadAllBytes(string filename);
    }
}
