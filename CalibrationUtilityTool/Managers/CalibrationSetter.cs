/*
 * Writes a channel's calibration coefficients to the device through the coefficient service chosen
 * by the calibration service type. This class does not rethrow, unlike the reader and backup
 * classes. Any failure is logged with a localized message naming the channel, and the method
 * returns false, so callers must check the result.
 */
using System;
using CalibrationUtilityTool.CommonObject;
using CalibrationUtilityTool.CommonObject.Exceptions;
using CalibrationUtilityTool.Config.Logging;
using CalibrationUtilityTool.Localization.Properties;
using Calibration.Configuration.CalibrationTree;
using System.Collections.Generic;
using System.Threading.Tasks;
using CalibrationUtilityTool.Services;

namespace CalibrationUtilityTool.Managers
{
	/// <summary>
	/// Представляет класс для установки настроек каналов и калибровочных коэффициентов
	/// </summary>
	public class CalibrationSetter
	{
		#region Properties

		private Device Device { get; }

		private string CurrentChannelName { get; }

		private string CalibrationServiceType { get; }

		#endregion

		#region Constructors

		/// <summary>
		/// Инициализирует класс
		/// </summary>
		/// <param name="device">Выбранное пользователем устройство</param>
		/// <param name="currentChannelName">Выбранный пользователем канал устройства</param>
		/// <param name="calibrationServiceType">Тип параметров измерений</param>
		public CalibrationSetter(Device device, string currentChannelName, string calibrationServiceType)
		{
			Device = device;
			CurrentChannelName = currentChannelName;
			CalibrationServiceType = calibrationServiceType;
		}

		#endregion

		#region Methods

		public async Task<bool> SetCalibrationCoefficients(IEnumerable<CalibrationCoefficient> calibrationCoefficients)
		{
			var type = GetType();
			var isSuccess = false;

			try
			{
				await CalibrationCoefficientsServiceFactory.GetInstance(CalibrationServiceType, Device).SetDataAsync(calibrationCoefficients);
				// Reached only if SetDataAsync completes without throwing. Every exception skips
				// this line and leaves the result false.
				isSuccess = true;
			}
			catch (CalibrationServiceException ex)
			{
				// Service exceptions add their AdditionalData to the message.
				var message = $"{string.Format(Resources.CalibrationCoefficientsInitializeError, ex.AdditionalData, CurrentChannelName)}\n";
				JalmenexLogging.LogErrorException(type, "SetCalibrationCoefficients", message, ex, ex.Message);
			}
			catch (Exception ex)
			{
				// Other exceptions leave the AdditionalData slot of the message empty.
				var message = $"{string.Format(Resources.CalibrationCoefficientsInitializeError, string.Empty, CurrentChannelName)}\n";
				JalmenexLogging.LogErrorException(type, "SetCalibrationCoefficients", message, ex, ex.Message);
			}

			return isSuccess;
		}

		#endregion
	}
}
