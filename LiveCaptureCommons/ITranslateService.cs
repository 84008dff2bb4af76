/*
 * Contract for translating a key into text and returning an untyped context object.
 */
namespace LiveCaptureCommons
{
    public interface ITranslateService
    {
        object GetContext();

        string Translate(string key);
        string Get(string key);
        System.Collections.Generic.List<MandatoryMeasurementField> GetMeasurementCategories();
    }
}
