/*
 * Names the parameter kinds a filter setting can be given in: Q, BW or S.
 */
namespace LiveCaptureCommons.Helpers
{
    public enum FilterParameterType
    {
        Q,
        BW,
        S
    }
}
