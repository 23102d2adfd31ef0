/*
 * Wraps initialization, backup and restore of channel parameters so that every problem reaches the
 * caller as a ChannelSettingsServiceException. The message is empty when the underlying call
 * threw, and it lists the failed parameter names when the call reported a failure. Each method
 * makes its service call inside a try block and throws the name-carrying exception after the
 * block, so the catch cannot replace it with the empty one. Both helper services are created on
 * the same device and can be swapped through their setters.
 */
#region Using Directives

using CalibrationUtilityTool.CommonObject;
using CalibrationUtilityTool.CommonObject.Exceptions;
using CalibrationUtilityTool.Config.Logging;
using CalibrationUtilityTool.Services.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using Calibration.Configuration.CalibrationTree.Base;
using CalibrationUtilityTool.CommonObject.Communication;
using CalibrationUtilityTool.CommonObject.ConfigurationClasses;

#endregion

namespace CalibrationUtilityTool.Services
{
    public class ChannelSettingsService : IChannelSettingsService
    {
        public IInitializationService InitializationService { get; set; }
        public IBackupService BackupService { get; set; }

        public ChannelSettingsService(Device device)
        {
            InitializationService = new InitializationService(device);
            BackupService = new BackupService(device);
        }

        public async Task InitializeChannelSettingsAsync(IEnumerable<Calibration.Configuration.CalibrationTree.Base.Parameter> parameters)
        {
            // Stays empty on success. Only a Failed or Canceled status fills it.
            string failedParameters = "";
            try
            {
                var result = await InitializationService.InitializeAsync(parameters);
                if (result.Status == ReadWriteStatus.Failed || result.Status == ReadWriteStatus.Canceled)
                {
                    failedParameters = result.GetFailedParameterList();
                }
            }
            catch (Exception)
            {
                // The original exception is dropped. An empty message tells the caller that the
                // call itself failed rather than reporting individual parameters.
                throw new ChannelSettingsServiceException("");
            }

            if(!String.IsNullOrEmpty(failedParameters))
                throw new ChannelSettingsServiceException(failedParameters);
        }
        public async Task BackupChannelSettingsAsync(IEnumerable<Calibration.Configuration.CalibrationTree.Base.Parameter> parameters)
        {
            string failedParameters;
            try
            {
                var backupResult = await BackupService.SaveDataAsync(parameters);

                // A parameter whose read came back null counts as failed. Names are joined by
                // newlines; for example, two null readings for A and B give "A\nB".
                failedParameters = String.Join("\n",
                        backupResult.Where(item => item.Value == null)
                        .Select(item => item.Key.Name).ToList());
            }
            catch (Exception)
            {
                throw new ChannelSettingsServiceException("");
            }

            if (!String.IsNullOrEmpty(failedParameters))
                throw new ChannelSettingsServiceException(failedParameters);
        }
        public async Task RestoreChannelSettingsAsync(IEnumerable<Calibration.Configuration.CalibrationTree.Base.Parameter> parameters)
        {
            string failedParameters = "";
            try
            {
                var result = await BackupService.RestoreDataAsync(parameters);
                if (result.Status == ReadWriteStatus.Failed || result.Status == ReadWriteStatus.Canceled)
                {
                    failedParameters = result.GetFailedParameterList();
                }
                else
                {
                    // On success, each updated parameter is logged as "name: value|".
                    var trace = result.UpdatedParameters.Aggregate("", (current, parameter) => current + $"{parameter.Name}: {parameter.Value}" + "|");
                    JalmenexLogging.LogDebugMessage(GetType(), nameof(RestoreChannelSettingsAsync), result.Status.ToString(), trace);
                }
            }
            catch (Exception)
            {
                throw new ChannelSettingsServiceException("");
            }

            if (!string.IsNullOrEmpty(failedParameters))
                throw new ChannelSettingsServiceException(failedParameters);
        }
    }
}
