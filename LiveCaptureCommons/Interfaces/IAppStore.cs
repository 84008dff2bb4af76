/*
 * Contract for opening the app's store page, either to rate it or to view it.
 */
namespace LiveCaptureCommons.Interfaces
{
    public interface IAppStore
    {
        void RateApp();

        void OpenStore();
    }
}
