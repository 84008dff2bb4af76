/*
 * Holds ECG view settings (MmSec, MmPerMVolt, filters and zoom) without JSON
 * names or change events. Zoom and ZoomPercentage are stored independently, as is each filter and
 * its enable flag, and no link is kept between them.
 */
namespace LiveCaptureCommons.Domain
{
    public class EcgSettings : DomainBase
    {

        private double mmSec;
        private double mmPerMVolt;
        private double filter;
        private double lineFilter;
        private double zoom;
        private int zoomPercentage;
        private bool filterEnable;
        private bool lineFilterEnable;

        public double MmSec { get => mmSec; set => mmSec = value; }
        public double MmPerMVolt { get => mmPerMVolt; set => mmPerMVolt = value; }
        public double Filter { set => filter = value; }
        public double LineFilter { set => lineFilter = value; }
        public double Zoom { set => zoom = value; }
        public int ZoomPercentage { set => zoomPercentage = value; }
        public bool FilterEnable { set => filterEnable = value; }
        public bool LineFilterEnable { set => lineFilterEnable = value; }
    }
}
