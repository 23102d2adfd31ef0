/*
 * Chooses the .NET numeric format string for showing a sensor's signal. GetMask finds the sensor
 * with the same full name in the input or output branch of the calibration tree. It takes the
 * value type from that sensor's first channel, using the signal for inputs and the first
 * SignalSetting for outputs, together with the sensor's accuracy. SelectMask then turns these into
 * "N" plus a digit count, or "D".
 */
using System;
using System.Linq;
using CalibrationUtilityTool.DataTypes;
using Calibration.Configuration.CalibrationTree;
using Calibration.Configuration.CalibrationTree.Base;

namespace CalibrationUtilityTool.Models
{
	/// <summary>
	/// Представляет класс, выбирающий маску отображения сигнала целевого устройства 
	/// </summary>
	public class TargetSignalMaskSelector
	{
		#region Properties

		private CalibrationTree CalibrationTree { get; }

		private IOType IoType { get; }

		#endregion

		#region Constructors

		public TargetSignalMaskSelector(CalibrationTree calibrationTree, IOType ioType)
		{
			CalibrationTree = calibrationTree;
			IoType = ioType;
		}

		#endregion

		#region Methods

		public string GetMask(Sensor selectedSensor)
		{
			int? accuracy;
			// Stays 0 when the sensor is not found or its accuracy is null. A 0 is then replaced
			// by 3 decimal places.
			var accuracyValue = 0;

			switch (IoType)
			{
				case IOType.Inputs:
					var valueType =
						CalibrationTree.Inputs.Sensors.FirstOrDefault(sensor => sensor.FullName == selectedSensor.FullName)?
							.Channels.FirstOrDefault()?.Signal.ValueType;

					accuracy =
						CalibrationTree.Inputs.Sensors.FirstOrDefault(sensor => sensor.FullName == selectedSensor.FullName)?
							.Accuracy;
					if (accuracy != null)
						accuracyValue = (int) accuracy;

					// Example: a Float sensor with accuracy 2 gives "N2", and one with null or 0
					// accuracy gives "N3". An unknown sensor yields a null value type, which makes
					// SelectMask throw.
					return SelectMask(valueType, accuracyValue == 0 ? 3 : accuracyValue);
				case IOType.Outputs:
					// The output value type comes from the first setting whose exact runtime type
					// is SignalSetting, so subclasses of SignalSetting are not matched.
					var signalValueType =
						CalibrationTree.Outputs.Sensors.FirstOrDefault(sensor => sensor.FullName == selectedSensor.FullName)?
							.Channels.FirstOrDefault()?
							.Settings.FirstOrDefault(setting => setting.GetType() == typeof(SignalSetting))?.ValueType;

					accuracy =
						CalibrationTree.Outputs.Sensors.FirstOrDefault(sensor => sensor.FullName == selectedSensor.FullName)?
							.Accuracy;
					if (accuracy != null)
						accuracyValue = (int) accuracy;

					return SelectMask(signalValueType, accuracyValue == 0 ? 3 : accuracyValue);
				default:
					throw new ArgumentOutOfRangeException(nameof(IoType), IoType, null);
			}
		}

		private static string SelectMask(string signalValueType, int accuracy)
		{
			switch (signalValueType)
			{
				case "DecimalWithErrorCode":
					return "N" + accuracy;
				// Integers are shown without decimals, so accuracy is ignored here. Any other type
				// name, including null, falls to the default and throws
				// ArgumentOutOfRangeException.
				case "UInteger":
					return "D";
				case "Float":
					return "N" + accuracy;
				default:
					throw new ArgumentOutOfRangeException(nameof(signalValueType), signalValueType, null);
			}
		}

		#endregion
	}
}
