using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Calibration.Configuration.CalibrationTree;
using CalibrationUtilityTool.CommonObject;
using CalibrationUtilityTool.CommonObject.Communication;
using CalibrationUtilityTool.CommonObject.Exceptions;

namespace CalibrationUtilityTool.Services
{
    /// <summary>
    /// Reads the signals of channels and drives the signals of outputs; every failure becomes a
    /// SignalServiceException.
    /// </summary>
    public class SignalService
    {
        private Device Device { get; }

        public SignalService(Device device)
        {
            Device = device;
        }

        /// <summary>
        /// Stores each value read as the Value of the signal with the same communication Id and
        /// returns the value of the first signal; a null value marks a failed read.
        /// </summary>
        public async Task<object> GetSignalAsync(Signal[] signals)
        {
            Dictionary<CommonObject.ConfigurationClasses.Parameter, object> values;
            try
            {
                values = await Device.ReadParameters(signals);
            }
            catch (Exception)
            {
                foreach (var signal in signals)
                    signal.Value = null;
                throw new SignalServiceException();
            }

            foreach (var value in values)
            {
                var signal = signals.FirstOrDefault(s => s.Communication.Id.Equals(value.Key.CommunicationParameters.Id));
                if (signal != null)
                    signal.Value = value.Value;
            }

            if (signals[0].Value == null)
                throw new SignalServiceException();

            return signals[0].Value;
        }

        public async Task<ReadWriteResult> SetSignalAsync(SignalSetting[] signalSettings)
        {
            ReadWriteResult result;
            try
            {
                result = await Device.WriteParameters(signalSettings);
            }
            catch (Exception)
            {
                throw new SignalServiceException();
            }

            if (result.Status == ReadWriteStatus.Failed)
                throw new SignalServiceException();

            return result;
        }
    }
}
