/*
 * Names the nine filter kinds a filter can be set to, including band-pass, notch and shelving
 * forms.
 */
namespace LiveCaptureCommons.Helpers
{
    public enum FilterType
    {
        Lpf,
        Hpf,
        BpfConstantSkirt,
        BpfConstantPeak,
        Notch,
        Apf,
        PeakingEq,
        LowShelf,
        HighShelf
    }
}
