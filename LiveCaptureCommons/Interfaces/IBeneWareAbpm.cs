/*
 * Contract for the recorder's USB protocol: each _cmd method builds a BeneUsbBuffer to send, and
 * the matching _reply method decodes the device's answer into an int status or a data object.
 */
using LiveCaptureCommons.BeneWare;

namespace LiveCaptureCommons.Interfaces
{
    public interface IBeneWareAbpm
    {
        BeneUsbBuffer InitializeDevice_cmd(BeneABPSystemInfo systemInfo);

        int InitializeDevice_reply(BeneUsbBuffer buffer);

        BeneUsbBuffer SyncTime_cmd();

        int SyncTime_reply(BeneUsbBuffer buffer);

        BeneABPSystemInfo GetSystemInfo_reply(BeneUsbBuffer buffer);

        BeneUsbBuffer GetSystemInfo_cmd();

        BeneUsbBuffer GetResultInfo_cmd(int record);

        BeneABPResultInfo GetResultInfo_reply(BeneUsbBuffer buffer);
    }
}
