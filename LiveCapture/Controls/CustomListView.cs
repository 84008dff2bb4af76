/*
 * A ListView that the iOS side renders with its own ListView renderer.
 */
using Xamarin.Forms;

namespace LiveCapture.Controls
{
    public class CustomListView : ListView
    {
    }
}
