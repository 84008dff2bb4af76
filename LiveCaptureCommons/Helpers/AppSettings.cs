/*
 * The app's data-gathering settings that the ECG helpers read: NotFiltered keeps raw samples.
 */
namespace LiveCaptureCommons.Helpers
{
    public class AppSettings
    {
        public class DataGathering
        {
            public bool NotFiltered { get; set; }
        }

        public DataGathering DataGatheringSettings { get; } = new DataGathering();
    }
}
