/*
 * Holds body-composition values for water, muscle, pbf and bone as doubles, with no id,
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

        public double Water { get => water; set => water = value; }
        public double Muscle { get => muscle; set => muscle = value; }
        public double Pbf { get => pbf; set => pbf = value; }
        public double Bone { get => bone; set => bone = value; }
    }
}
