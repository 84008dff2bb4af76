/*
 * EcgPdfExportService's export: ExportAsync writes one PDF page per ECG page, each with a
 * header table (patient, date, category, heart rate) and the ECG drawn by EcgDrawingHelper: ten
 * seconds a page, or five seconds beside the medical report's table when the report is included.
 * The report's notes are the JSON of MedicalReportNotes kept in the latest MedicalReport.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Foundation;
using iTextSharp.text;
using iTextSharp.text.pdf;
using LiveCaptureCommons.Domain;
using Newtonsoft.Json;

namespace LiveCapture.iOS.Dependency
{
    public partial class EcgPdfExportService
    {
        /// <summary>
        /// Folder under the user's Documents directory that GetEcgFolderPath returns.
        /// </summary>
        const string ECG_FOLDER = "Ecg";

        public string GetEcgFolderPath()
        {
            // The first Documents directory that the user domain reports is the base.
            var documents = NSSearchPath.GetDirectories(NSSearchPathDirectory.DocumentDirectory, NSSearchPathDomain.User)[0];
            var folder = Path.Combine(documents, ECG_FOLDER);
            // CreateDirectory does nothing when the folder already exists, so every call can
            // return a usable path.
            Directory.CreateDirectory(folder);
            return folder;
        }

        public Task ExportAsync(string path, Measurement measurement, EcgData ecgData, EcgSettings ecgSettings, bool includeMedicalReport, int bpm)
        {
            // Export runs on another task and reads these fields, so one export has to finish
            // before the next call replaces them.
            mMeasurement = measurement;
            mEcgData = ecgData;
            mEcgSettings = ecgSettings;
            mIncludeMedicalReport = includeMedicalReport;
            mBpm = bpm;
            // Only the report with the latest Date is printed; with no reports it stays null and
            // the report cells come out empty.
            mMedicalReport = measurement.MedicalReports?.OrderBy(r => r.Date).LastOrDefault();
            // Notes with no text leave mMedicalReportNotes null rather than being parsed.
            mMedicalReportNotes = mMedicalReport?.Notes == null ? null : JsonConvert.DeserializeObject<MedicalReportNotes>(mMedicalReport.Notes);
            // Task.Run moves the font, file and PDF work off the calling thread.
            return Task.Run(() => Export(path));
        }

        void Export(string path)
        {
            mBaseFont = BaseFont.CreateFont(FONT_STYLE, BaseFont.CP1252, BaseFont.NOT_EMBEDDED);
            mFont = new iTextSharp.text.Font(mBaseFont, FONT_SIZE, FONT_STYLE_INT);
            // FileMode.Create replaces any file already at the path.
            using (var stream = new FileStream(path, FileMode.Create))
            {
                // A4 turned to landscape, with the same margin on all four sides.
                mDocument = new Document(PageSize.A4.Rotate(), MARGIN, MARGIN, MARGIN, MARGIN);
                mWriter = PdfWriter.GetInstance(mDocument, stream);
                // The document has to be open before any table is added.
                mDocument.Open();
                // The ECG fills the page under the 200 points that the header and report take.
                mAvailableWidth = mDocument.PageSize.Width - 2 * MARGIN;
                mAvailableHeight = mDocument.PageSize.Height - 2 * MARGIN - 200 - 2 * ECG_MARGIN;

                int secondsPerPage = mIncludeMedicalReport ? SECONDS_SPLITTED_PAGE : SECONDS_PAGE;
                int samples = mEcgData.Waves.Max(w => w.Length);
                // One page per started block of seconds, counted on the longest lead: 5000 samples
                // at 500 per second over 10-second pages give one page, 5001 give two, and no
                // samples still give one page.
                int pages = Math.Max(1, (int)Math.Ceiling((double)samples / (mEcgData.SamplesPerSecond * secondsPerPage)));
                for (int page = 0; page < pages; page++)
                {
                    // A page break comes before every page but the first, so the PDF does not open
                    // on a blank page.
                    if (page > 0)
                        mDocument.NewPage();
                    WriteHeaderTable();
                    if (mIncludeMedicalReport)
                    {
                        WriteSplittedEcgImageTable(page, SECONDS_SPLITTED_PAGE);
                        WriteMedicalReportTable();
                    }
                    else
                    {
                        WriteEcgImageTable(page, SECONDS_SPLITTED_PAGE);
                    }
                }
                // Closing the document before the using block ends writes the rest of the PDF into
                // the stream while it is still open.
                mDocument.Close();
            }
        }

        /// <summary>
        /// Each page repeats this header; a null patient prints a blank name.
        /// </summary>
        void WriteHeaderTable()
        {
            var patient = mMeasurement.Patient;
            var cellsInfo = new List<CellInfo>
            {
                new CellInfo { InfoArray = new[] { $"{patient?.FirstName} {patient?.LastName}" }, ArrayWidth = 3, PaddingRight = HEADER_PADDING_RIGHT },
                new CellInfo { InfoArray = new[] { mMeasurement.Date.ToString("yyyy-MM-dd HH:mm") }, ArrayWidth = 2, PaddingRight = HEADER_PADDING_RIGHT },
                new CellInfo { InfoArray = new[] { mMeasurement.MeasurementCategory?.TranslatedName ?? "" }, ArrayWidth = 2, PaddingRight = HEADER_PADDING_RIGHT },
                new CellInfo { InfoArray = new[] { $"{mBpm} bpm" }, ArrayWidth = 1, HAlignment = Element.ALIGN_RIGHT }
            };
            // One column per cell, given widths in the ratio 3:2:2:1 from the ArrayWidth values.
            mHeaderTable = new PdfPTable(cellsInfo.Count) { WidthPercentage = 100 };
            SetTableColumnsWidth(mHeaderTable, cellsInfo);
            AddCells(mHeaderTable, cellsInfo);
            mDocument.Add(mHeaderTable);
        }

        void WriteMedicalReportTable()
        {
            var cellsInfo = new List<CellInfo>
            {
                new CellInfo { InfoArray = new[] { "Report", mMedicalReport?.Date.ToString("yyyy-MM-dd") ?? "" }, ArrayWidth = 1 },
                new CellInfo { InfoArray = new[] { "Doctor", $"{mMedicalReport?.Doctor?.FirstName} {mMedicalReport?.Doctor?.LastName}" }, ArrayWidth = 1 },
                new CellInfo { InfoArray = new[] { "Description", mMedicalReportNotes?.Description ?? "" }, ArrayWidth = 1 },
                new CellInfo { InfoArray = new[] { "Extra", mMedicalReportNotes?.Extra ?? "" }, ArrayWidth = 1 },
                new CellInfo { InfoArray = new[] { "Status", mMedicalReportNotes?.Status ?? "" }, ArrayWidth = 1 }
            };
            // Two columns in the ratio 1:4, with a gap of one font size above the table.
            var table = new PdfPTable(2) { WidthPercentage = 100, SpacingBefore = FONT_SIZE };
            table.SetWidths(new[] { 1f, 4f });
            AddCells(table, cellsInfo);
            mDocument.Add(table);
        }

        /// <summary>
        /// Needs mFont, which only Export sets, so it can only be called during an export.
        /// </summary>
        PdfPCell CreateCell(string text) => new PdfPCell(new Phrase(text, mFont)) { Border = Rectangle.NO_BORDER };
    }
}
