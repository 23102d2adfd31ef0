/*
 * Reads the current device values of calibration-tree parameters and stores each one as that
 * parameter's backup, then later writes those backups back to the device. RestoreDataAsync copies
 * BackupValue into Value, so it depends on SaveDataAsync having run on the same parameter objects.
 * Both methods write a debug trace of the values involved.
 */
#region Using Directives

using CalibrationUtilityTool.Services.Interfaces;
using System.Threading.Tasks;
using CalibrationUtilityTool.CommonObject;
using System.Collections.Generic;
using System.Linq;
using Calibration.Configuration.CalibrationTree.Base;
using Calibration.Configuration.CalibrationTree;
using CalibrationUtilityTool.CommonObject.Communication;

#endregion

namespace CalibrationUtilityTool.Services
{
    public class BackupService : IBackupService
    {
        public Device Device { get; }
        public BackupService(Device device)
        {
            Device = device;
        }

        public async Task<Dictionary<CommonObject.ConfigurationClasses.Parameter, object>> SaveDataAsync(IEnumerable<Parameter> parameters)
        {
            // Materialized once so the Id lookups below and the device read work on the same
            // parameter objects.
            var parametersList = parameters.ToList();

            Dictionary<CommonObject.ConfigurationClasses.Parameter, object> configurationParameters =
                await Device.ReadParameters(parametersList);

            foreach (var param in configurationParameters)
            {
                // Read results are matched to parameters by communication Id. A result with no
                // matching parameter is skipped, and when Ids repeat only the first parameter
                // receives the value.
                var el = parametersList.FirstOrDefault(e => e.Communication.Id.Equals(param.Key.CommunicationParameters.Id));
                if (el != null)
                    el.BackupValue = param.Value;
            }
            string trace = "";
            foreach (var param in configurationParameters)
            {
                var el = parametersList.FirstOrDefault(e => e.Communication.Id.Equals(param.Key.CommunicationParameters.Id));
                // Each entry shows the read value and the stored backup, for example "5(r): 5(b)
                // |".
                trace += $"{param.Value?.ToString()}(r): {el?.BackupValue?.ToString()}" + "(b) |";
            }
            Config.Logging.JalmenexLogging.LogDebugMessage(GetType(), nameof(RestoreDataAsync), string.Empty, trace);
            return configurationParameters;
        }
        public async Task<ReadWriteResult> RestoreDataAsync(IEnumerable<Parameter> parameters)
        {
            var parametersList = parameters.ToList();

            foreach (var parameter in parametersList)
            {
                // A parameter that was never saved writes whatever BackupValue it already holds.
                parameter.Value = parameter.BackupValue;
            }

            string trace = parametersList.Aggregate("", (current, parameter) => current + parameter.Value?.ToString() + "(w): " + parameter.BackupValue?.ToString() + "(b)|");
            Config.Logging.JalmenexLogging.LogDebugMessage(GetType(), nameof(RestoreDataAsync), string.Empty, trace);

            // The device result is returned unchanged, and the caller inspects its Status.
            return await Device.WriteParameters(parametersList);
        }
    }
}
