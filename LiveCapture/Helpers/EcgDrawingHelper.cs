/*
 * Draws one page of an ECG: the millimetre grid and one trace per lead of the EcgData, for the
 * seconds that the page holds (page 0 starts at the first sample). The paper speed (MmSec) and the
 * gain (MmPerMVolt) of the EcgSettings set the scale: the page's width holds seconds * MmSec
 * millimetres, and one millivolt is MmPerMVolt millimetres high. Each lead has a row of its own.
 */
using System;
using LiveCaptureCommons.Domain;
using SkiaSharp;

namespace LiveCapture.Helpers
{
    public class EcgDrawingHelper
    {
        private readonly EcgData mEcgData;
        private readonly EcgSettings mEcgSettings;
        private readonly float mWidth;
        private readonly float mHeight;
        private readonly bool mDrawLeadNames;
        private readonly int mPage;
        private readonly int mSeconds;

        public EcgDrawingHelper(EcgData ecgData, EcgSettings ecgSettings, float width, float height, bool drawLeadNames, int page, int seconds)
        {
            mEcgData = ecgData;
            mEcgSettings = ecgSettings;
            mWidth = width;
            mHeight = height;
            mDrawLeadNames = drawLeadNames;
            mPage = page;
            mSeconds = seconds;
        }

        public void DrawEcgNew(SKCanvas canvas)
        {
            float pixelsPerMm = mWidth / (float)(mSeconds * mEcgSettings.MmSec);
            using (var paper = new SKPaint { Color = SKColors.White })
                canvas.DrawRect(0, 0, mWidth, mHeight, paper);
            DrawGrid(canvas, pixelsPerMm);

            var waves = mEcgData.Waves ?? new double[0][];
            float rowHeight = mHeight / Math.Max(waves.Length, 1);
            int first = mPage * mSeconds * mEcgData.SamplesPerSecond;
            float pixelsPerSample = (float)(mEcgSettings.MmSec * pixelsPerMm / mEcgData.SamplesPerSecond);
            float pixelsPerMVolt = (float)(mEcgSettings.MmPerMVolt * pixelsPerMm);

            using (var tracePaint = new SKPaint { Color = SKColors.Black, StrokeWidth = 1.5f, Style = SKPaintStyle.Stroke, IsAntialias = true })
            using (var font = new SKFont { Size = 4 * pixelsPerMm })
            using (var textPaint = new SKPaint { Color = SKColors.Black, IsAntialias = true })
            {
                for (int lead = 0; lead < waves.Length; lead++)
                {
                    // Each lead's trace and name stay within its row.
                    canvas.Save();
                    canvas.ClipRect(new SKRect(0, rowHeight * lead, mWidth, rowHeight * (lead + 1)));
                    float baseline = rowHeight * (lead + 0.5f);
                    int last = Math.Min(waves[lead].Length, first + mSeconds * mEcgData.SamplesPerSecond);
                    using (var path = new SKPath())
                    {
                        for (int i = first; i < last; i++)
                        {
                            float x = (i - first) * pixelsPerSample;
                            float y = baseline - (float)waves[lead][i] * pixelsPerMVolt;
                            if (i == first)
                                path.MoveTo(x, y);
                            else
                                path.LineTo(x, y);
                        }
                        canvas.DrawPath(path, tracePaint);
                    }

                    if (mDrawLeadNames && mEcgData.LeadNames != null && lead < mEcgData.LeadNames.Length)
                        canvas.DrawText(mEcgData.LeadNames[lead], 2 * pixelsPerMm, rowHeight * lead + Math.Max(rowHeight / 4, font.Size), SKTextAlign.Left, font, textPaint);
                    canvas.Restore();
                }
            }
        }

        /// <summary>
        /// Thin lines every millimetre, thick ones every five.
        /// </summary>
        private void DrawGrid(SKCanvas canvas, float pixelsPerMm)
        {
            using (var thin = new SKPaint { Color = new SKColor(0xF4, 0xC2, 0xC2), StrokeWidth = 0.5f })
            using (var thick = new SKPaint { Color = new SKColor(0xE0, 0x80, 0x80), StrokeWidth = 1f })
            {
                for (int mm = 0; mm * pixelsPerMm <= mWidth; mm++)
                    canvas.DrawLine(mm * pixelsPerMm, 0, mm * pixelsPerMm, mHeight, mm % 5 == 0 ? thick : thin);
                for (int mm = 0; mm * pixelsPerMm <= mHeight; mm++)
                    canvas.DrawLine(0, mm * pixelsPerMm, mWidth, mm * pixelsPerMm, mm % 5 == 0 ? thick : thin);
            }
        }
    }
}
