/*
 * Contract for writing a measurement's ECG trace and settings to a PDF, optionally with a medical
 * report, and for naming the ECG folder.
 */
using LiveCaptureCommons.Domain;
using System.Threading.Tasks;

namespace LiveCaptureCommons.Interfaces
{
    public interface IEcgPdfExportService
    {
        Task ExportAsync(string path, Measurement measurement, EcgData ecgData, EcgSettings ecgSettings, bool includeMedicalReport, int bpm);
        
        string GetEcgFolderPath();
    }
}
