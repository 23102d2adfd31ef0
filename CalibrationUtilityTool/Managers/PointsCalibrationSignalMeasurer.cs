/*
 * Reads and writes single device registers by wrapping each register in an unsigned-integer signal
 * description for the signal service. GetSignal stores the read value back into the register and
 * accepts only codes 0 and 11; any other code is logged and rethrown, while other read failures
 * are logged and reported as false. SetSignal writes a value and reports success or failure only
 * through its boolean result, logging debug lines along the way.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using CalibrationUtilityTool.CommonObject;
using CalibrationUtilityTool.CommonObject.Communication;
using CalibrationUtilityTool.CommonObject.Exceptions;
using CalibrationUtilityTool.Config.Logging;
using CalibrationUtilityTool.Localization.Properties;
using Calibration.Configuration.CalibrationTree;
using Calibration.Configuration.CalibrationTree.Base;
using Calibration.Configuration.CalibrationTree.PointsInputsCalibration;
using CalibrationUtilityTool.Services;

namespace CalibrationUtilityTool.Managers
{
	/// <summary>
	/// Представляет класс для взаимодействия с прибором при измерении значений сигналов дерева калибровок
	/// </summary>
	public class PointsCalibrationSignalMeasurer
	{
		#region Properties

		private Device Device { get; }

		/// <summary>
		/// The only register values GetSignal accepts; any other value read raises
		/// UnsupportedRegisterCodeException.
		/// </summary>
		private static readonly int[] AllowedRegisterCodes = {0, 11};

		/// <summary>
		/// Created once per instance and used by GetSignal; SetSignal creates its own service on
		/// every call.
		/// </summary>
		private SignalService SignalService { get; }

		#endregion

		#region Constructors

		/// <summary>
		/// Создаёт экземпляр класса
		/// </summary>
		/// <param name="device">Прибор, который будет использоваться для оперирования напряжением</param>
		public PointsCalibrationSignalMeasurer(Device device)
		{
			Device = device;
            SignalService = new SignalService(Device);
		}

		#endregion

		#region Methods

		public async Task<bool> GetSignal(Register register)
		{
			var type = GetType();
			var isSuccess = false;

			try
			{
				var signal = ConvertRegisterToSignal(register);
				var result = await SignalService.GetSignalAsync(new[] { signal });

				// Convert.ToInt32 throws on a result that is not numeric or does not fit in an
				// int. That exception lands in the general catch, so the method returns false.
				register.Value = Convert.ToInt32(result);
				// Set before the code check, but a rejected code rethrows, so true is never
				// returned for it. The register keeps the rejected value, so a read of 11 returns
				// true, while a read of 5 stores 5 and throws.
				isSuccess = true;

				if (!AllowedRegisterCodes.Contains((int) register.Value))
					throw new UnsupportedRegisterCodeException();
			}
			catch (UnsupportedRegisterCodeException ex)
			{
				JalmenexLogging.LogErrorException(type, "GetSignal", string.Format(Resources.UnsupportedRegisterCodeError, register.Value), ex, string.Empty);
				// Of all the failures, only this one reaches the caller.
				throw;
			}
			catch (SignalServiceException ex)
			{
				JalmenexLogging.LogErrorException(type, "GetSignal", string.Format(Resources.SignalReadError, ex.Message), ex, string.Empty);
			}
			catch (Exception ex)
			{
				JalmenexLogging.LogErrorException(type, "GetSignal", string.Format(Resources.SignalReadError, ex.Message), ex, string.Empty);
			}

			return isSuccess;
		}

		public async Task<bool> SetSignal(Register register, double value)
		{
			var type = GetType();
			var isSuccess = false;
			try
			{
				var signalService = new SignalService(Device);
				var signalSetting = ConvertRegisterToSignalSetting(register);

				signalSetting.Value = value;
				JalmenexLogging.LogDebugMessage(type, "SetSignal", string.Empty, $@"Setting signal value = {signalSetting.Value}", string.Empty);

				// The result's Status is only logged. isSuccess becomes true whenever this call
				// returns without an exception, whatever that status says.
				var result = await signalService.SetSignalAsync(new[] { signalSetting });
				JalmenexLogging.LogDebugMessage(type, "SetSignal", string.Empty, $@"Setting signal value result = {result.Status}", string.Empty);

				isSuccess = true;
			}
			catch (SignalServiceException ex)
			{
				JalmenexLogging.LogErrorException(type, "SetSignal", string.Format(Resources.SignalSetError, ex.Message), ex, string.Empty);
			}
			catch (Exception ex)
			{
				JalmenexLogging.LogErrorException(type, "SetSignal", string.Format(Resources.SignalSetError, ex.Message), ex, string.Empty);
			}

			return isSuccess;
		}

		private Signal ConvertRegisterToSignal(Register register)
		{
			// Copies Communication and BackupValue from the register and fixes the default to 0
			// and the value type to UInteger.
			return new Signal
			{
				Communication = register.Communication,
				BackupValue = register.BackupValue,
				DefaultValue = 0,
				ValueType = "UInteger"
			};
		}

		private SignalSetting ConvertRegisterToSignalSetting(Register register)
		{
			// Builds the same description as ConvertRegisterToSignal, with the setting type
			// additionally set to "Signal".
			return new SignalSetting
			{
				Communication = register.Communication,
				BackupValue = register.BackupValue,
				DefaultValue = 0,
				ValueType = "UInteger", 
				Type = "Signal"
			};
		}

		#endregion
	}
}
