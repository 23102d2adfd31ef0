/*
 * Reads a channel's calibration coefficients from the device through the coefficient service
 * chosen by the calibration service type. Every failure is logged with a localized message naming
 * the channel and then rethrown. The method therefore returns true on success and never returns
 * false.
 */
using System;
using CalibrationUtilityTool.CommonObject;
using CalibrationUtilityTool.CommonObject.Exceptions;
using CalibrationUtilityTool.Config.Logging;
using CalibrationUtilityTool.Localization.Properties;
using Calibration.Configuration.CalibrationTree;
using Calibration.Configuration.CalibrationTree.Base;
using System.Collections.Generic;
using System.Threading.Tasks;
using CalibrationUtilityTool.Services;

namespace CalibrationUtilityTool.Managers
{
	/// <summary>
	/// Представляет класс для чтения информации о сигналах с измеряемого устройства
	/// </summary>
	public class CalibrationReader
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
		public CalibrationReader(Device device, string currentChannelName, string calibrationServiceType)
		{
			Device = device;
			CurrentChannelName = currentChannelName;
			CalibrationServiceType = calibrationServiceType;
		}

		#endregion

		#region Методы

		public async Task<bool> ReadCalibrationCoefficients(IEnumerable<CalibrationCoefficient> calibrationCoefficients)
		{
			var type = GetType();
			try
			{
				// The service is looked up anew on each call from CalibrationServiceType and
				// Device. Awaiting it makes exceptions from the asynchronous read land in the
				// catch blocks below.
				await CalibrationCoefficientsServiceFactory.GetInstance(CalibrationServiceType, Device).ReadDataAsync(calibrationCoefficients);
			}
			catch (CalibrationServiceException ex)
			{
				// Service exceptions put their AdditionalData into the message. This message uses
				// the same template as CalibrationBackuper's coefficient backup.
				var message = $"{string.Format(Resources.CalibrationCoefficientsBackupError, ex.AdditionalData, CurrentChannelName)}\n";
				JalmenexLogging.LogErrorException(type, "ReadCalibrationCoefficients", message, ex, ex.Message);
				// A bare throw keeps the original exception and stack trace for the caller.
				throw;
			}
			catch (Exception ex)
			{
				// Other exceptions leave the AdditionalData slot of the message empty.
				var message = $"{string.Format(Resources.CalibrationCoefficientsBackupError, string.Empty, CurrentChannelName)}\n";
				JalmenexLogging.LogErrorException(type, "ReadCalibrationCoefficients", message, ex, ex.Message);
				throw;
			}

			return true;
		}

		#endregion
	}
}
