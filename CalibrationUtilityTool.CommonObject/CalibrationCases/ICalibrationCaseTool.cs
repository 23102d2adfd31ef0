namespace CalibrationUtilityTool.CommonObject.CalibrationCases
{
    using Calibration.Configuration;

    public interface ICalibrationCaseTool : ICalibrationPlg
    {
        /// <summary>
        /// Method to request from tool for configuration.
        /// </summary>
        /// <returns>Configuration</returns>
        ConfigurationCase GetConfiguration();

        /// <summary>
        /// Property to request from tool for checking for validation.
        /// </summary>
        bool IsValid { get; }

        /// <summary>
        /// Method to set state of editing.
        /// </summary>
        void SetEditing(bool editing);
    }
}
