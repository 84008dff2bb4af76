/*
 * A Skia canvas that shows an ECG through EcgDrawingHelper, ten seconds to the width. A pan moves
 * through the trace by the fraction of the width it is given (dragging to the left moves forward),
 * and a swipe is handed on through mGestureRecognizer's Swiped event.
 */
using System;
using LiveCapture.Helpers;
using LiveCaptureCommons.Domain;
using SkiaSharp.Views.Forms;
using Xamarin.Forms;

namespace LiveCapture.Controls
{
    public class EcgGestureRecognizer : GestureRecognizer
    {
        public int NumberOfTouchesRequired { get; set; } = 1;
        public event EventHandler<SwipedEventArgs> Swiped;

        public void SendSwiped(View sender, SwipeDirection direction) => Swiped?.Invoke(sender, new SwipedEventArgs(null, direction));
    }

    public class EcgView : SKCanvasView
    {
        public const int SECONDS_PAGE = 10;

        public readonly EcgGestureRecognizer mGestureRecognizer = new EcgGestureRecognizer();

        public EcgData EcgData { get; set; }
        public EcgSettings EcgSettings { get; set; }

        /// <summary>
        /// How far the view has moved into the trace, in pages.
        /// </summary>
        public double Position { get; private set; }

        public EcgView()
        {
            GestureRecognizers.Add(mGestureRecognizer);
        }

        public void PanGestureRecognized(double destinationPercent)
        {
            double lastPage = Math.Max(0, (double)EcgData.Waves[0].Length / (EcgData.SamplesPerSecond * SECONDS_PAGE) - 1);
            Position = Math.Min(lastPage, Math.Max(0, Position - destinationPercent));
        }

        public void SwipeGestureRecognized(string direction)
        {
            mGestureRecognizer.SendSwiped(this, (SwipeDirection)Enum.Parse(typeof(SwipeDirection), direction, true));
        }

        protected override void OnPaintSurface(SKPaintSurfaceEventArgs e)
        {
            base.OnPaintSurface(e);
            if (EcgData == null || EcgSettings == null)
                return;

            int page = (int)Position;
            float width = e.Info.Width;
            var canvas = e.Surface.Canvas;
            canvas.Translate(-(float)(Position - page) * width, 0);
            new EcgDrawingHelper(EcgData, EcgSettings, width, e.Info.Height, true, page, SECONDS_PAGE).DrawEcgNew(canvas);
            canvas.Translate(width, 0);
            new EcgDrawingHelper(EcgData, EcgSettings, width, e.Info.Height, true, page + 1, SECONDS_PAGE).DrawEcgNew(canvas);
        }
    }
}
