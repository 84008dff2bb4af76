/*
 * The shared Forms application that the iOS AppDelegate loads: one start page.
 */
using Xamarin.Forms;

namespace LiveCapture
{
    public class App : Application
    {
        public App()
        {
            MainPage = new ContentPage { Title = "LiveCapture" };
        }
    }
}
