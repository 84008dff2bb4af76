/*
 * Holds body-composition values for water, muscle, pbf and bone as set-only doubles, with no id,
 * JSON names or change events.
 */
using Newtonsoft.Json;
namespace LiveCaptureCommons.Domain
{
    public class BodyCompositionData
    {
        private double water;
        private double muscle;
        private double pbf;
        private double bone;

        public double Water { set => water = value; }
        public double Muscle { set => muscle = value; }
        public double Pbf { set => pbf = value; }
        public double Bone { set => bone = value; }
    }
}
