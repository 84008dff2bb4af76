/*
 * Body composition from a bioimpedance scale reading (height in cm, weight in kg, impedance in
 * ohm). The impedance index H²/R gives the total body water (Lukaski-Bolonchuk) and the skeletal
 * muscle mass (Janssen); the fat-free mass is the water over its hydration, 73.2 % (74 % for
 * athletes, whose lean mass holds more water); the rest of the weight is fat. Bone is taken as
 * 5.5 % of the fat-free mass. Water and Pbf are percentages of the weight, Muscle and Bone kg.
 */
using System;
using LiveCapture.iOS.Dependency;
using LiveCaptureCommons.Domain;
using LiveCaptureCommons.Interfaces;

namespace LiveCapture.iOS.Dependency
{
    public class LSScaleFormulaService : ILSScaleFormula
    {
        public BodyCompositionData CalculateBodyCompositionData(double height, double weight, int age, bool isMale, bool isAthlete, double impedance)
        {
            double impedanceIndex = height * height / impedance;
            int sex = isMale ? 1 : 0;
            double water = 0.372 * impedanceIndex + 3.05 * sex + 0.142 * weight - 0.069 * age;
            double fatFreeMass = Math.Min(weight, water / (isAthlete ? 0.74 : 0.732));
            return new BodyCompositionData
            {
                Water = water / weight * 100,
                Muscle = 0.401 * impedanceIndex + 3.825 * sex - 0.071 * age + 5.102,
                Pbf = (weight - fatFreeMass) / weight * 100,
                Bone = 0.055 * fatFreeMass
            };
        }
    }
}
