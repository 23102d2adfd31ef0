/*
 * Converts between a signal value and a sensor value by linear interpolation between two ranges:
 * the channel's AinL..AinH and the sensor's MinLimit..MaxLimit. The four bounds are fetched from a
 * CalibrationTreeSelector on every access. Each is parsed as a double after any comma is turned
 * into a dot, so both "1,5" and "1.5" read as 1.5. Scale and ReverseScale undo each other whenever
 * both ranges have nonzero width.
 */
using System;
using System.Globalization;
using Calibration.Configuration.CalibrationTree;
using CalibrationUtilityTool.DataTypes;
using CalibrationUtilityTool.Models;
using CalibrationConfiguration = Calibration.Configuration.CalibrationTree.CalibrationTree;
using Sensor = Calibration.Configuration.CalibrationTree.Sensor;

namespace CalibrationUtilityTool.Scaling
{
    public class LinearCharacteristicScaling : IScaling
    {
        private Sensor SelectedSensor { get; }

        private string SelectedChannel { get; }

        /// <summary>
        /// Expression-bodied, so each read asks the selector again; the bounds are not cached and
        /// follow the tree as it is at call time.
        /// </summary>
        private object MaxLimit => CalibrationTreeSelector.GetSensorMaxLimit(SelectedSensor);

        private object MinLimit => CalibrationTreeSelector.GetSensorMinLimit(SelectedSensor);

        private object AinH => CalibrationTreeSelector.GetAinH(SelectedSensor, SelectedChannel);
        private object AinL => CalibrationTreeSelector.GetAinL(SelectedSensor, SelectedChannel);

        private CalibrationTreeSelector CalibrationTreeSelector { get; }

        public LinearCharacteristicScaling(CalibrationConfiguration calibrationTree, Sensor selectedSensor, string selectedChannel, IOType ioType)
        {
            SelectedSensor = selectedSensor;
            SelectedChannel = selectedChannel;
            // Each instance builds its own selector from the tree and IO type it is given.
            CalibrationTreeSelector = new CalibrationTreeSelector(calibrationTree, ioType);
        }

        /// <summary>
        /// Maps AinL..AinH onto MinLimit..MaxLimit: with AinL 4, AinH 20, MinLimit 0 and MaxLimit
        /// 100, a signal of 12 gives (12-4)/(20-4)*100+0 = 50.
        /// </summary>
        public double ReverseScale(object signalValue)
        {
            return ((double.Parse(signalValue.ToString().Replace(',', '.'), CultureInfo.InvariantCulture)
                     - double.Parse(AinL.ToString().Replace(',', '.'), CultureInfo.InvariantCulture))
                    /
                    (double.Parse(AinH.ToString().Replace(',', '.'), CultureInfo.InvariantCulture)
                     - double.Parse(AinL.ToString().Replace(',', '.'), CultureInfo.InvariantCulture)))
                    * (double.Parse(MaxLimit.ToString().Replace(',', '.'), CultureInfo.InvariantCulture)
                       - double.Parse(MinLimit.ToString().Replace(',', '.'), CultureInfo.InvariantCulture))
                    + double.Parse(MinLimit.ToString().Replace(',', '.'), CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Maps the other way, MinLimit..MaxLimit onto AinL..AinH: with the same bounds, 50 gives
        /// (50-0)/(100-0)*16+4 = 12. Equal limits make the divisor zero, and the double result
        /// becomes infinite or NaN instead of throwing.
        /// </summary>
        public double Scale(double signalValue)
        {
            return ((signalValue
                     - double.Parse(MinLimit.ToString().Replace(',', '.'), CultureInfo.InvariantCulture))
                    /
                    (double.Parse(MaxLimit.ToString().Replace(',', '.'), CultureInfo.InvariantCulture)
                     - double.Parse(MinLimit.ToString().Replace(',', '.'), CultureInfo.InvariantCulture)))
                    * (double.Parse(AinH.ToString().Replace(',', '.'), CultureInfo.InvariantCulture)
                       - double.Parse(AinL.ToString().Replace(',', '.'), CultureInfo.InvariantCulture))
                    + double.Parse(AinL.ToString().Replace(',', '.'), CultureInfo.InvariantCulture);
        }
    }
}
