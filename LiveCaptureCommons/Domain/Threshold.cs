/*
 * Holds a decimal minimum and maximum; unlike most domain types here it has no JSON attributes and
 * no DomainBase base.
 */
namespace LiveCaptureCommons.Domain
{
    public class Threshold
    {
        #region Fields

        private decimal _min;
        private decimal _max;

        #endregion

        #region Properties

        /// <summary>
        /// Both default to 0 and are set independently.
        /// </summary>
        public decimal Min { set => _min = value; get => _min; }

        public decimal Max { set => _max = value; get => _max; }

        #endregion
    }
}
