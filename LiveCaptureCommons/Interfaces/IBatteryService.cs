/*
 * Contract for reading battery charge as a percentage and whether it is charging.
 */
namespace LiveCaptureCommons.Interfaces
{
    public interface IBatteryService
    {
        int GetBatteryPercentage();

        bool BatteryInCharging();
    }
}
