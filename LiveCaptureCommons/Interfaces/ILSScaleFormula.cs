/*
 * Contract for computing body-composition figures from height, weight, age, sex, an athlete flag
 * and impedance.
 */
using LiveCaptureCommons.Domain;

namespace LiveCaptureCommons.Interfaces
{
    public interface ILSScaleFormula
    {
        BodyCompositionData CalculateBodyCompositionData(double height, double weight, int age, bool isMale, bool isAthlete, double impedance);
    }
}
