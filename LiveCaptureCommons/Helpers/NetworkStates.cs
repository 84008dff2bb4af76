/*
 * Names the connection and login states the app can report, from Online to SlowConnection.
 */
namespace LiveCaptureCommons.Helpers
{
    public enum NetworkStates
    {
        Online,
        InternetUnavailable,
        ServerUnavailable,
        LoginRenewed,
        LoginNeeded,
        AirMode,
        SlowConnection
    }
}
