/*
 * Writes a channel's backed-up settings back through the channel settings service and its
 * backed-up calibration coefficients through the service chosen by the calibration service type,
 * leaving out the coefficients written to the device (WasSet).
 * Failures are logged with a localized message naming the channel and rethrown, as in
 * CalibrationBackuper.
 */
using System;
using CalibrationUtilityTool.CommonObject;
using CalibrationUtilityTool.CommonObject.Exceptions;
using CalibrationUtilityTool.Config.Logging;
using CalibrationUtilityTool.Localization.Properties;
using Calibration.Configuration.CalibrationTree;
using Calibration.Configuration.CalibrationTree.Base;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CalibrationUtilityTool.Services;

namespace CalibrationUtilityTool.Managers
{
	/// <summary>
	/// Представляет класс для восстановления сохранённых настроек каналов и калибровочных коэффициентов
	/// </summary>
	public class CalibrationRestorer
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
		public CalibrationRestorer(Device device, string currentChannelName, string calibrationServiceType)
		{
			Device = device;
			CurrentChannelName = currentChannelName;
			CalibrationServiceType = calibrationServiceType;
		}

		#endregion

		#region Methods

		public async Task<bool> RestoreChannelSettings(IEnumerable<ChannelSetting> channelSettings)
		{
			var type = GetType();
			var settings = channelSettings.ToList();

			if (!settings.Any())
				return true;

			try
			{
				await new ChannelSettingsService(Device).RestoreChannelSettingsAsync(settings);
			}
			catch (ChannelSettingsServiceException ex)
			{
				var message = $"{Resources.DeviceRestoreCoefficientError} {CurrentChannelName}\n{ex.AdditionalData}\n";
				JalmenexLogging.LogErrorException(type, "RestoreChannelSettings", message, ex, ex.Message);
				throw;
			}
			catch (Exception ex)
			{
				var message = $"{Resources.DeviceRestoreCoefficientError} {CurrentChannelName}\n";
				JalmenexLogging.LogErrorException(type, "RestoreChannelSettings", message, ex, ex.Message);
				throw;
			}

			return true;
		}

		public async Task<bool> RestoreCalibrationCoefficients(IEnumerable<CalibrationCoefficient> calibrationCoefficients)
		{
			var type = GetType();
			try
			{
				await CalibrationCoefficientsServiceFactory.GetInstance(CalibrationServiceType, Device).RestoreDataAsync(calibrationCoefficients.Where(c => !c.WasSet));
			}
			catch (CalibrationServiceException ex)
			{
				var message = $"{Resources.DeviceRestoreCoefficientError} {CurrentChannelName}\n{ex.AdditionalData}\n";
				JalmenexLogging.LogErrorException(type, "RestoreCalibrationCoefficients", message, ex, ex.Message);
				throw;
			}
			catch (Exception ex)
			{
				var message = $"{Resources.DeviceRestoreCoefficientError} {CurrentChannelName}\n";
				JalmenexLogging.LogErrorException(type, "RestoreCalibrationCoefficients", message, ex, ex.Message);
				throw;
			}

			return true;
		}

		#endregion
	}
}
