namespace CalibrationUtilityTool.CommonObject
{
    using System;
    using System.Collections.Generic;

    using CalibrationUtilityTool.CommonObject.CalibrationCases;
    using CalibrationUtilityTool.CommonObject.Communication;
    using CalibrationUtilityTool.CommonObject.ConfigurationClasses;

    /// <summary>
    /// The Host of components.
    /// </summary>
    public interface IHost
    {
        /// <summary>
        /// List of available communication.
        /// </summary>
        IEnumerable<ICommunication> Communications { get; }

        /// <summary>
        /// List of available calibration case tools.
        /// </summary>
        IEnumerable<Lazy<ICalibrationCaseToolModule, IPluginMetadata>> CalibrationCasesTool { get; }

        /// <summary>
        /// List of available calibration cases.
        /// </summary>
        IEnumerable<Lazy<ICalibrationCaseModule, IPluginMetadata>> CalibrationCases { get; }

        /// <summary>
        /// Manager for manipulating with calibration scripts.
        /// </summary>
        ICalibrationCaseManager CalibrationCaseManager { get; }

        IDeviceMatchingService DeviceMatchingService { get; }

        Device Device { get; }
    }
}
