/*
 * Exchanges the signal of one channel with the device for a calibration point. GetSignal reads
 * the channel's signal, rejects an error code, converts the value into the channel's signal with
 * the channel's scaling and stores it as the measured X of the point's coefficient. SetSignal
 * drives an output to the point's value, scaled into the output signal, and stores the point's
 * value as Y. CheckSignal only reads the signal. Failures are logged and reported as false or
 * null, as in PointsCalibrationSignalMeasurer.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using CalibrationUtilityTool.CommonObject;
using CalibrationUtilityTool.CommonObject.Exceptions;
using CalibrationUtilityTool.Config.Logging;
using CalibrationUtilityTool.DataTypes;
using CalibrationUtilityTool.Localization.Properties;
using CalibrationUtilityTool.Scaling;
using CalibrationUtilityTool.Services;
using Calibration.Configuration.CalibrationTree;

namespace CalibrationUtilityTool.Managers
{
	/// <summary>
	/// Представляет класс для взаимодействия с прибором при измерении и задании сигналов каналов дерева калибровок
	/// </summary>
	public class CalibrationSignalMeasurer
	{
		#region Properties

		private Device Device { get; }

		private Sensor SelectedSensor { get; }

		private string CurrentChannelName { get; }

		private IOType IoType { get; }

		#endregion

		#region Constructors

		/// <summary>
		/// Создаёт экземпляр класса
		/// </summary>
		/// <param name="device">Прибор, с которым выполняется обмен сигналами</param>
		/// <param name="selectedSensor">Выбранный датчик дерева калибровок</param>
		/// <param name="currentChannelName">Калибруемый канал</param>
		/// <param name="ioType">Тип параметров измерений</param>
		public CalibrationSignalMeasurer(Device device, Sensor selectedSensor, string currentChannelName, IOType ioType)
		{
			Device = device;
			SelectedSensor = selectedSensor;
			CurrentChannelName = currentChannelName;
			IoType = ioType;
		}

		#endregion

		#region Methods

		public async Task<bool> GetSignal(Signal signal, List<CalibrationCoefficient> calibrationCoefficients, int pointIndex, ScalingType scalingType)
		{
			var type = GetType();
			try
			{
				var value = await new SignalService(Device).GetSignalAsync(new[] { signal });

				// UInteger signals have no analyzer and carry no error codes.
				if (SignalErrorAnalyzerFactory.GetInstance(signal)?.IsSignalError(value) == true)
				{
					JalmenexLogging.LogErrorMessage(type, "GetSignal", CurrentChannelName, string.Format(Resources.SignalReadError, value));
					return false;
				}

				var measuredValue = Convert.ToDouble(value);
				calibrationCoefficients[pointIndex].XValue = scalingType == ScalingType.None
					? measuredValue
					: ScalingFactory.GetInstance(scalingType, Device.CalibrationTree, SelectedSensor, CurrentChannelName, IoType).Scale(measuredValue);
				return true;
			}
			catch (Exception ex)
			{
				JalmenexLogging.LogErrorException(type, "GetSignal", string.Format(Resources.SignalReadError, ex.Message), ex, CurrentChannelName);
			}

			return false;
		}

		public async Task<bool> SetSignal(SignalSetting signalSetting, List<CalibrationCoefficient> calibrationCoefficients, int pointIndex, CalibrationPoint calibrationPoint, ScalingType scalingType)
		{
			var type = GetType();
			try
			{
				signalSetting.Value = scalingType == ScalingType.None
					? calibrationPoint.Value
					: ScalingFactory.GetInstance(scalingType, Device.CalibrationTree, SelectedSensor, CurrentChannelName, IoType).Scale(calibrationPoint.Value);
				JalmenexLogging.LogDebugMessage(type, "SetSignal", CurrentChannelName, $@"Setting signal value = {signalSetting.Value}", string.Empty);

				await new SignalService(Device).SetSignalAsync(new[] { signalSetting });
				calibrationCoefficients[pointIndex].YValue = calibrationPoint.Value;
				return true;
			}
			catch (Exception ex)
			{
				JalmenexLogging.LogErrorException(type, "SetSignal", string.Format(Resources.SignalSetError, ex.Message), ex, CurrentChannelName);
			}

			return false;
		}

		/// <summary>
		/// Reads the signal into its Value for polling; null when the read fails.
		/// </summary>
		public async Task<object> CheckSignal(Signal signal)
		{
			try
			{
				return await new SignalService(Device).GetSignalAsync(new[] { signal });
			}
			catch (SignalServiceException ex)
			{
				JalmenexLogging.LogErrorException(GetType(), "CheckSignal", string.Format(Resources.SignalReadError, ex.Message), ex, CurrentChannelName);
				return null;
			}
		}

		#endregion
	}
}
