/*
 * Adds a set-only Checked flag to a MeasurementCategory.
 */
namespace LiveCaptureCommons.Domain
{
	public class CheckableMeasurementCategory : MeasurementCategory
	{
		private bool _checked;
		public bool Checked { set => _checked = value; }
	}
}
