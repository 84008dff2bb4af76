/*
 * Adds native iOS gestures to the EcgView canvas: when the element is attached, a downward swipe
 * recognizer and a one-finger pan recognizer are put on the native view. Each pan step is passed
 * to the EcgView as a fraction of the screen width, so the view receives many small deltas rather
 * than one total. A recognized swipe sends its direction name, and the surface is redrawn when a
 * pan ends, fails or is cancelled, or when a swipe is recognized or fails.
 */
using System;
using LiveCapture.Controls;
using LiveCapture.iOS.Renderers;
using UIKit;
using Xamarin.Forms;
using Xamarin.Forms.Platform.iOS;
using CoreGraphics;
using SkiaSharp.Views.Forms;

[assembly: ExportRenderer(typeof(EcgView), typeof(SKEcgViewRenderer))]
namespace LiveCapture.iOS.Renderers
{

    /// <summary>
    /// SkiaSharp native renderer for iOS.
    /// </summary>
    public class SKEcgViewRenderer : SKCanvasViewRenderer
    {
        /// <summary>
        /// Last touch point seen by the pan; it is reset on each Changed step so every report is a
        /// delta since the previous step, not since Began.
        /// </summary>
        private CGPoint startPoint;
        private EcgView mEcgView;

        protected override void OnElementChanged(ElementChangedEventArgs<SKCanvasView> e)
        {
            base.OnElementChanged(e);

            mEcgView = Element as EcgView;

            // The renderer can be attached to a canvas that is not an EcgView, and then no
            // gestures are added.
            if (mEcgView == null)
                return;

            // Its touch count is copied from the EcgView's mGestureRecognizer, so the native swipe
            // needs as many fingers as that recognizer requires.
            var swipeDownGestureRecognizer = new UISwipeGestureRecognizer(HandleSwipe)
            {
                Direction = UISwipeGestureRecognizerDirection.Down,
                NumberOfTouchesRequired = (uint)mEcgView.mGestureRecognizer.NumberOfTouchesRequired
            };

            NativeView.AddGestureRecognizer(swipeDownGestureRecognizer);

            var panGestureRecognizer = new UIPanGestureRecognizer(HandlePan)
            {
                MaximumNumberOfTouches = (uint)1
            };

            NativeView.AddGestureRecognizer(panGestureRecognizer);
        }

        void HandlePan(UIPanGestureRecognizer recognizer)
        {
            switch (recognizer.State)
            {
                case UIGestureRecognizerState.Began:
                    startPoint = recognizer.LocationInView(NativeView);
                    break;

                case UIGestureRecognizerState.Changed:
                    var endPoint = recognizer.LocationInView(NativeView);
                    // Divided by the full screen width, not the view width: a 30 point drag to the
                    // right on a 375 point wide screen gives 0.08, and drags to the left give
                    // negative values.
                    float distance = (float)(endPoint.X - startPoint.X);
                    var screenWidth = UIScreen.MainScreen.Bounds.Width;
                    mEcgView.PanGestureRecognized(destinationPercent: distance / screenWidth);
                    startPoint = endPoint;
                    break;

                case UIGestureRecognizerState.Ended:
                case UIGestureRecognizerState.Cancelled:
                case UIGestureRecognizerState.Failed:
                    Element.InvalidateSurface();
                    break;
            }
        }

        void HandleSwipe(UISwipeGestureRecognizer recognizer)
        {
            switch (recognizer.State)
            {
                case UIGestureRecognizerState.Recognized:
                    // The surface is invalidated before the EcgView handles the swipe.
                    Element.InvalidateSurface();
                    // Direction.ToString() is lower-cased, so this down-only recognizer sends
                    // "down".
                    mEcgView.SwipeGestureRecognized(recognizer.Direction.ToString().ToLower());
                    break;

                case UIGestureRecognizerState.Failed:
                    Element.InvalidateSurface();
                    break;
            }
        }
    }
}
