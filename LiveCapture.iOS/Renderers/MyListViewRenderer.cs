/*
 * Exports a native renderer for CustomListView, but both overrides only pass element and property
 * changes on to the base ListViewRenderer, so the list is drawn and updated as a stock ListView.
 */
using CoreGraphics;
using UIKit;
using Xamarin.Forms.Platform.iOS;
using Xamarin.Forms;
using LiveCapture.iOS.Renderers;
using LiveCapture.Controls;
using System.ComponentModel;

[assembly: ExportRenderer(typeof(CustomListView), typeof(MyListViewRenderer))]
namespace LiveCapture.iOS.Renderers
{
    public class MyListViewRenderer : ListViewRenderer
    {
        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);
        }

        protected override void OnElementChanged(ElementChangedEventArgs<ListView> e)
        {
            base.OnElementChanged(e);
        }     
    }
}
