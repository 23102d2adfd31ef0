namespace CalibrationUtilityTool.CommonObject.ConfigurationClasses
{
    using System.Collections.Generic;
    using System.Threading.Tasks;

    using Calibration.Configuration;

    using CalibrationUtilityTool.CommonObject.CalibrationCases;
    using CalibrationUtilityTool.CommonObject.Type;


    public interface ICalibrationCaseManager
    {
        /// <summary>
        /// Gets all cases synchronously.
        /// </summary>
        /// <returns>Returns All cases with a header.</returns>
        IEnumerable<IConfigurationCaseHeader> GetAllCases();

        /// <summary>
        /// Gets all cases asynchronously.
        /// </summary>
        /// <returns>Returns All cases with a header.</returns>
        Task<IEnumerable<IConfigurationCaseHeader>> GetAllCasesAsync();

        /// <summary>
        /// Gets cases for concrete device only. Synchronously.
        /// </summary>
        /// <param name="entity">A device identifier.</param>
        /// <returns>Returns cases only for concrete device with protocol and dev settings.</returns>
        IEnumerable<IConfigurationCaseHeader> GetCasesForDevice(CalibrationEntity entity);

        Task<IEnumerable<IConfigurationCaseHeader>> GetCasesForDeviceAsync(CalibrationEntity[] entity);

        /// <summary>
        /// Gets configurationCase based in configurationCase header.
        /// </summary>
        /// <param name="config">ConfigurationCase header.</param>
        /// <returns>Returns configurationCase.</returns>
        Task<ConfigurationCase> LoadCaseDataAsync(IConfigurationCaseHeader config);

        /// <summary>
        /// Force to save caseconfiguration on disk.
        /// </summary>
        Task SaveCaseDataAsync(IConfigurationCaseHeader config, ConfigurationCase data);

        /// <summary>
        /// Save ConfigurationCase to file
        /// </summary>
        Task SaveCaseDataAsync(IEnumerable<string> data);

        /// <summary>
        /// Delete CaseConfiguration from the file.
        /// </summary>
        /// <param name="config">A configuration.</param>
        Task DeleteCaseDataAsync(IConfigurationCaseHeader config);

        /// <summary>
        /// Rename a caseConfiguration
        /// </summary>
        /// <param name="config">A configuration.</param>
        Task RenameCaseAsync(IConfigurationCaseHeader config, string newName);

        /// <summary>
        /// Get full path with name.
        /// </summary>
        /// <param name="name">Name of file.</param>
        /// <returns>Full path.</returns>
        string GetFilePath(string name);

        /// <summary>
        /// Gets last hope case to work with device.
        /// </summary>
        /// <param name="entity">Device identity.</param>
        /// <returns>A configuration.</returns>
        IConfigurationCaseHeader GetLastHopeCaseForDevice(CalibrationEntity entity);

        /// <summary>
        /// Importing.
        /// </summary>
        /// <param name="names">Ressources -> files.</param>
        Task ImportCasesAsync(IEnumerable<string> names);

        /// <summary>
        /// Exporting.
        /// </summary>
        /// <param name="destPath">Where to export.</param>
        /// <param name="files">What to export.</param>
        Task ExportCasesAsync(string destPath, IEnumerable<IConfigurationCaseHeader> files);
    }
}
