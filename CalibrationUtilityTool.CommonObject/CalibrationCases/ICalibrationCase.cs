namespace CalibrationUtilityTool.CommonObject.CalibrationCases
{
    using System.Threading.Tasks;

    /// <summary>
    /// Calibration case. Inherit from this to create custom cases.
    /// </summary>
    public interface ICalibrationCase : ICalibrationPlg, System.IDisposable
    {
        bool InProgress { get; }

        /// <summary>
        /// Check if it is ok to close.
        /// Something like if any job in progress.
        /// </summary>
        /// <returns>true == able to close.</returns>
        bool CheckPossibleToClose();

        /// <summary>
        /// Restore all of the params of the calibration.
        /// </summary>
        /// <param name="data"> data </param>
        Task RestoreAllCalibrationParameters(byte[] data);

        /// <summary>
        /// Save all of the params of the calibration.
        /// </summary>
        Task<byte[]> SaveAllCalibrationParameters();

        /// <summary>
        /// Start calibration.
        /// </summary>
        Task BeginCalibration();

        /// <summary>
        /// End calibration.
        /// </summary>
        void EndCalibration();
    }
}
