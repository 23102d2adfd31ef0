/*
 * Resets parameters to their default values and writes them to the device in a single batch.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Calibration.Configuration.CalibrationTree.Base;
using CalibrationUtilityTool.CommonObject;
using CalibrationUtilityTool.CommonObject.Communication;
using CalibrationUtilityTool.Services.Interfaces;

namespace CalibrationUtilityTool.Services
{
    public class InitializationService : IInitializationService
    {
        public Device Device { get; }

        public InitializationService(Device device)
        {
            Device = device;
        }

        public async Task<ReadWriteResult> InitializeAsync(IEnumerable<Parameter> parameters)
        {
            // The sequence is materialized once, so the same objects that receive DefaultValue are
            // the ones written.
            var list = parameters.ToList();
            foreach (var parameter in list)
            {
                parameter.Value = parameter.DefaultValue;
            }
            // The device result is returned without checking its status, so callers must inspect
            // it.
            return await Device.WriteParameters(list);
        }
    }
}
