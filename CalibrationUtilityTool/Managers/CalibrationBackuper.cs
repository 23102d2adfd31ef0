/*
 * Backs up a channel's settings through the channel settings service and its calibration
 * coefficients through the service chosen by the calibration service type. Both methods log
 * failures with a localized message naming the channel and then rethrow, so they never return
 * false. A true result only means the backup call finished without an exception.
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
	/// Представляет класс для создания резервной копии настроек каналов и калибровочных коэффициентов
	/// </summary>
	public class CalibrationBackuper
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
		public CalibrationBackuper(Device device, string currentChannelName, string calibrationServiceType)
		{
			Device = device;
			CurrentChannelName = currentChannelName;
			CalibrationServiceType = calibrationServiceType;
		}

		#endregion

		#region Methods

		public async Task<bool> BackupChannelSettings(IEnumerable<ChannelSetting> channelSettings)
		{
			var type = GetType();
			// Materialized once so that the emptiness check and the service call work on the same
			// items without enumerating the sequence twice.
			var settings = channelSettings.ToList();				

			// An empty settings list never reaches the device and counts as success.
			if (!settings.Any())
				return true;

			try
			{
				var settingsService = new ChannelSettingsService(Device);
				await settingsService.BackupChannelSettingsAsync(settings);
			}
			catch (ChannelSettingsServiceException ex)
			{
				// Here the channel name is the first format argument and AdditionalData the
				// second, the reverse of the order used by the coefficient messages.
				var message = $"{string.Format(Resources.ChannelSettingsBackupError, CurrentChannelName, ex.AdditionalData)}\n";
				JalmenexLogging.LogErrorException(type, "BackupChannelSettings", message, ex, ex.Message);
				// A bare throw keeps the original exception and stack trace for the caller.
				throw;
			}
			catch (Exception ex)
			{
				var message = $"{string.Format(Resources.ChannelSettingsBackupError, CurrentChannelName)}\n";
				JalmenexLogging.LogErrorException(type, "BackupChannelSettings", message, ex, ex.Message);
				throw;
			}

			return true;
		}

		/// <summary>
		/// Unlike BackupChannelSettings, this method has no empty-list shortcut; the coefficients
		/// always go to the service.
		/// </summary>
		public async Task<bool> BackupCalibrationCoefficients(IEnumerable<CalibrationCoefficient> calibrationCoefficients)
		{
			var type = GetType();
			try
			{
				await CalibrationCoefficientsServiceFactory.GetInstance(CalibrationServiceType, Device).BackupDataAsync(calibrationCoefficients);
			}
			catch (CalibrationServiceException ex)
			{
				// Service exceptions add their AdditionalData to the message, while other
				// exceptions leave that slot empty.
				var message = $"{ string.Format(Resources.CalibrationCoefficientsBackupError, ex.AdditionalData, CurrentChannelName)}\n";
				JalmenexLogging.LogErrorException(type, "BackupCalibrationCoefficients", message, ex, ex.Message);
				throw;
			}
			catch (Exception ex)
			{
				var message = $"{string.Format(Resources.CalibrationCoefficientsBackupError, string.Empty, CurrentChannelName)}\n";
				JalmenexLogging.LogErrorException(type, "BackupCalibrationCoefficients", message, ex, ex.Message);
				throw;
			}

			return true;
		}

		#endregion
	}
}
