/*
 * Device service holding calibration containers keyed by integer.
 */
namespace CalibrationUtilityTool.CommonObject.Services
{
    using System.Collections.Generic;

    using CalibrationUtilityTool.CommonObject.Communication;

    public interface ICalibrationContainerService : IDeviceService
    {
        Dictionary<int, CalibrationContainer> Containers { get; }

        /// <summary>
        /// Takes an untyped object, not a CalibrationContainer.
        /// </summary>
        void AddContainer(object container);
    }
}
