/*
 * Prepares a channel for calibration: writes the default values of its settings through the
 * channel settings service and the default calibration coefficients through the service chosen by
 * the calibration service type. Failures are logged with a localized message naming the channel
 * and rethrown, as in CalibrationBackuper.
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
	/// Представляет класс для инициализации настроек каналов и калибровочных коэффициентов значениями по умолчанию
	/// </summary>
	public class CalibrationInitializer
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
		public CalibrationInitializer(Device device, string currentChannelName, string calibrationServiceType)
		{
			Device = device;
			CurrentChannelName = currentChannelName;
			CalibrationServiceType = calibrationServiceType;
		}

		#endregion

		#region Methods

		public async Task<bool> InitializeChannelSettings(IEnumerable<ChannelSetting> channelSettings)
		{
			var type = GetType();
			var settings = channelSettings.ToList();

			if (!settings.Any())
				return true;

			try
			{
				await new ChannelSettingsService(Device).InitializeChannelSettingsAsync(settings);
			}
			catch (ChannelSettingsServiceException ex)
			{
				var message = $"{Resources.ConfigurationProtocol_WriteUnknownError}: {CurrentChannelName}\n{ex.AdditionalData}\n";
				JalmenexLogging.LogErrorException(type, "InitializeChannelSettings", message, ex, ex.Message);
				throw;
			}
			catch (Exception ex)
			{
				var message = $"{Resources.ConfigurationProtocol_WriteUnknownError}: {CurrentChannelName}\n";
				JalmenexLogging.LogErrorException(type, "InitializeChannelSettings", message, ex, ex.Message);
				throw;
			}

			return true;
		}

		public async Task<bool> InitializeCalibrationCoefficients(IEnumerable<CalibrationCoefficient> calibrationCoefficients)
		{
			var type = GetType();
			try
			{
				await CalibrationCoefficientsServiceFactory.GetInstance(CalibrationServiceType, Device).InitializeAsync(calibrationCoefficients);
			}
			catch (CalibrationServiceException ex)
			{
				var message = $"{string.Format(Resources.CalibrationCoefficientsInitializeError, ex.AdditionalData, CurrentChannelName)}\n";
				JalmenexLogging.LogErrorException(type, "InitializeCalibrationCoefficients", message, ex, ex.Message);
				throw;
			}
			catch (Exception ex)
			{
				var message = $"{string.Format(Resources.CalibrationCoefficientsInitializeError, string.Empty, CurrentChannelName)}\n";
				JalmenexLogging.LogErrorException(type, "InitializeCalibrationCoefficients", message, ex, ex.Message);
				throw;
			}

			return true;
		}

		#endregion
	}
}
