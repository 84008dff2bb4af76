/*
 * iOS class for the shared ILSScaleFormula interface; it declares no members of its own.
 */
using LiveCapture.iOS.Dependency;
using LiveCaptureCommons.Interfaces;

namespace LiveCapture.iOS.Dependency
{
    public class LSScaleFormulaService : ILSScaleFormula
    {
    }
}
