/*
 * Converts between a signal value and a resistance-type sensor value with a two-coefficient
 * rational formula. The coefficients a and b are taken from the calibration coefficients of the
 * selected sensor and channel. Each conversion fetches the coefficient list again and parses
 * values after turning commas into dots.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Calibration.Configuration.CalibrationTree;
using CalibrationUtilityTool.DataTypes;
using CalibrationUtilityTool.Models;
using CalibrationConfiguration = Calibration.Configuration.CalibrationTree.CalibrationTree;
using Sensor = Calibration.Configuration.CalibrationTree.Sensor;

namespace CalibrationUtilityTool.Scaling
{
    public class ResistanceScaling : IScaling
    {
        private Sensor SelectedSensor { get; }
      
        private string SelectedChannel { get; }
        
        private List<CalibrationCoefficient> CalibrationCoefficients => CalibrationTreeSelector
            .GetCalibrationCoefficients(SelectedSensor, SelectedChannel);

        /// <summary>
        /// The first coefficient named exactly "a" (or "b") wins. If there is none, the property is
        /// null and the conversions throw when they call ToString on it.
        /// </summary>
        private object CoeffA => CalibrationCoefficients.FirstOrDefault(coeff => coeff.Name == "a")?.DefaultValue;
        private object CoeffB => CalibrationCoefficients.FirstOrDefault(coeff => coeff.Name == "b")?.DefaultValue;
        private CalibrationTreeSelector CalibrationTreeSelector { get; }

        public ResistanceScaling(CalibrationConfiguration calibrationTree, Sensor selectedSensor, string selectedChannel, IOType ioType)
        {
            SelectedSensor = selectedSensor;
            SelectedChannel = selectedChannel;
            CalibrationTreeSelector = new CalibrationTreeSelector(calibrationTree, ioType);
        }

        /// <summary>
        /// Computes s*b/(s+a): with a 1000 and b 10, a signal of 1000 gives 10000/2000 = 5.
        /// </summary>
        public double ReverseScale(object signalValue) =>
            double.Parse(signalValue.ToString().Replace(',', '.'), CultureInfo.InvariantCulture) * double.Parse(CoeffB.ToString().Replace(',', '.'), CultureInfo.InvariantCulture)
        / (double.Parse(signalValue.ToString().Replace(',', '.'), CultureInfo.InvariantCulture) + double.Parse(CoeffA.ToString().Replace(',', '.'), CultureInfo.InvariantCulture));

        /// <summary>
        /// Inverse of ReverseScale, v*a/(b-v): a value of 5 gives 5000/5 = 1000 again, and a value
        /// equal to b divides by zero.
        /// </summary>
        public double Scale(double signalValue) =>
            (signalValue * double.Parse(CoeffA.ToString().Replace(',', '.'), CultureInfo.InvariantCulture))
            / (double.Parse(CoeffB.ToString().Replace(',', '.'), CultureInfo.InvariantCulture) - signalValue);
    }
}
