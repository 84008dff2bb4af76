using Foundation;
using iTextSharp.text;
using iTextSharp.text.pdf;
using LiveCapture.Helpers;
using LiveCapture.iOS.Dependency;
using LiveCaptureCommons;
using LiveCaptureCommons.Domain;
using LiveCaptureCommons.Interfaces;
using SkiaSharp;
using System.Collections.Generic;
using System.Linq;
using UIKit;
using Xamarin.Essentials;

namespace LiveCapture.iOS.Dependency
{
    /// <summary>
    /// One entry of a text table. Its strings become consecutive cells, ArrayWidth is one relative
    /// column width, and the alignment and padding are applied only to the first of its cells.
    /// </summary>
    public class CellInfo
    {
        private string[] mInfoArray;
        public string[] InfoArray { get => mInfoArray; set => mInfoArray = value; }

        private float mArrayWidth;
        public float ArrayWidth { get => mArrayWidth; set => mArrayWidth = value; }

        /// <summary>
        /// Holds an iTextSharp alignment constant such as Element.ALIGN_LEFT.
        /// </summary>
        private int mHAlignment;
        public int HAlignment { get => mHAlignment; set => mHAlignment = value; }

        private int mPaddingLeft;
        public int PaddingLeft { get => mPaddingLeft; set => mPaddingLeft = value; }

        private int mPaddingRight;
        public int PaddingRight { get => mPaddingRight; set => mPaddingRight = value; }

        private int mPaddingTop;
        public int PaddingTop { get => mPaddingTop; set => mPaddingTop = value; }

        private int mPaddingBottom;
        public int PaddingBottom { get => mPaddingBottom; set => mPaddingBottom = value; }
    }

    public partial class EcgPdfExportService : IEcgPdfExportService
    {
        /// <summary>
        /// Used by WriteImageTable as the x position, in PDF points, of image tables.
        /// </summary>
        const int MARGIN = 50;

        /// <summary>
        /// Padding around the ECG image cell in the split layout.
        /// </summary>
        const int ECG_MARGIN = 4;
        const float TOTAL_SPACING = 20f;
        const int HEADER_PADDING_RIGHT = 10;
        const int SECONDS_SPLITTED_PAGE = 5;
        const int SECONDS_PAGE = 10;

        const int FONT_SIZE = 8;
        const int COVER_FONT_SIZE = 15;
        const string FONT_STYLE = "Courier";
        const int FONT_STYLE_INT = 0;

        iTextSharp.text.Font mFont;
        BaseFont mBaseFont;

        Document mDocument;
        PdfWriter mWriter;
        float mFactor;

        PdfPTable mHeaderTable;
        PdfPCell mCompanyLogoCell;
        PdfPCell mGalmetixLogoCell;

        private EcgDrawingHelper mDrawingHelper;
        private SKBitmap mBitmap;
        private SKCanvas mCanvas;

        float mAvailableWidth;
        float mAvailableHeight;

        MedicalReport mMedicalReport;

        MedicalReportNotes mMedicalReportNotes;

        protected Measurement mMeasurement;
        protected EcgData mEcgData;
        protected EcgSettings mEcgSettings;

        protected bool mIncludeMedicalReport;
        protected int mBpm;

        public EcgPdfExportService()
        {
        }

        /// <summary>
        /// Draws the ECG through a new EcgDrawingHelper onto a bitmap the size of the available
        /// area and wraps it in a padded, spaced one-cell table. Unlike WriteEcgImageTable, it
        /// passes secondForPage unchanged and gives the cell padding. Each call replaces the shared
        /// helper, bitmap and canvas fields, disposing the bitmap and canvas they held.
        /// </summary>
        void WriteSplittedEcgImageTable(int page, int secondForPage)
        {
            mDrawingHelper = new EcgDrawingHelper(mEcgData, mEcgSettings, mAvailableWidth, mAvailableHeight, true, page, secondForPage);
            // The float area is cut to whole pixels, so a width of 495.6 becomes 495.
            mCanvas?.Dispose();
            mBitmap?.Dispose();
            mBitmap = new SKBitmap((int)mAvailableWidth, (int)mAvailableHeight);
            mCanvas = new SKCanvas(mBitmap);
            mDrawingHelper.DrawEcgNew(mCanvas);
            // Flush makes sure all drawing has reached the bitmap before it is encoded.
            mCanvas.Flush();

            Image image;
            // The encoded PNG is copied to a byte array inside the using blocks, so the iTextSharp
            // Image does not depend on the disposed Skia objects.
            using (var skImage = SKImage.FromBitmap(mBitmap))
            using (var encoded = skImage.Encode(SKEncodedImageFormat.Png, 100))
            {
                image = Image.GetInstance(encoded.ToArray());
            }

            var ecgTable = new PdfPTable(1)
            {
                WidthPercentage = 100,
                SpacingBefore = TOTAL_SPACING,
                SpacingAfter = TOTAL_SPACING
            };

            PdfPCell mPdfPCell = new PdfPCell(image)
            {
                Padding = ECG_MARGIN
            };

            ecgTable.AddCell(mPdfPCell);

            WriteImageTable(ecgTable);
        }

        void WriteEcgImageTable(int page, int secondForPage)
        {
            // The helper gets twice the given seconds, so 5 becomes 10.
            mDrawingHelper = new EcgDrawingHelper(mEcgData, mEcgSettings, mAvailableWidth, mAvailableHeight, true, page, secondForPage * 2);
            mCanvas?.Dispose();
            mBitmap?.Dispose();
            mBitmap = new SKBitmap((int)mAvailableWidth, (int)mAvailableHeight);
            mCanvas = new SKCanvas(mBitmap);
            mDrawingHelper.DrawEcgNew(mCanvas);
            mCanvas.Flush();

            Image image;
            using (var skImage = SKImage.FromBitmap(mBitmap))
            using (var encoded = skImage.Encode(SKEncodedImageFormat.Png, 100))
            {
                image = Image.GetInstance(encoded.ToArray());
            }

            var ecgTable = new PdfPTable(1) { WidthPercentage = 100 };

            // No border and default padding here, unlike the ECG_MARGIN padding of the split
            // version.
            PdfPCell mPdfPCell = new PdfPCell(image)
            {
                Border = Rectangle.NO_BORDER,
            };

            ecgTable.AddCell(mPdfPCell);

            WriteImageTable(ecgTable);
        }

        /// <summary>
        /// Writes every row (rowEnd -1), as wide as the available width, at x = MARGIN with the
        /// table top 200 below the document's top margin, under the header and report tables.
        /// PDF y grows upward, so this height is measured from the bottom of the page.
        /// </summary>
        void WriteImageTable(PdfPTable table)
        {
            table.TotalWidth = mAvailableWidth;
            WriteTable(table, 0, -1, MARGIN, mDocument.Top - 200);
        }

        // Footer table is not added to a Document
        void WriteFooterTable(PdfPTable table)
        {
            // The table top is fixed at y 1840 from the bottom; every row is written (rowEnd -1).
            var y = 1840;
            WriteTable(table, 0, -1, 50, y);
        }

        /// <summary>
        /// Gives one width per CellInfo, in list order, so the table must have exactly as many
        /// columns as the list has entries, or SetWidths throws.
        /// </summary>
        void SetTableColumnsWidth(PdfPTable table, List<CellInfo> cellsInfo)
        {
            var tableWidths = new List<float>();

            cellsInfo.ForEach(i => tableWidths.Add(i.ArrayWidth));

            table.SetWidths(tableWidths.ToArray());
        }

        void AddCells(PdfPTable table, List<CellInfo> cellsInfo)
        {
            foreach (var i in cellsInfo)
            {
                // Each string becomes a cell through CreateCell; an empty InfoArray makes First()
                // throw.
                var cells = i.InfoArray.Select(x => CreateCell(x)).ToList();
                // Only the first cell of each entry takes the alignment and padding, and the other
                // cells keep CreateCell's settings.
                cells.First().HorizontalAlignment = i.HAlignment;
                cells.First().PaddingLeft = i.PaddingLeft;
                cells.First().PaddingRight = i.PaddingRight;
                cells.First().PaddingTop = i.PaddingTop;
                cells.First().PaddingBottom = i.PaddingBottom;

                foreach (var cell in cells)
                {
                    table.AddCell(cell);
                }
            }
        }

        /// <summary>
        /// Draws the chosen rows onto the writer's direct content at absolute coordinates, outside
        /// the document's flow and margins, so mWriter must already be open.
        /// </summary>
        void WriteTable(PdfPTable table, int rowStart, int rowEnd, float x, float y)
        {
            var cb = mWriter.DirectContent;
            table.WriteSelectedRows(rowStart, rowEnd, x, y, cb);
        }
    }

}
