namespace CalibrationUtilityTool.CommonObject.CalibrationCases
{
    using System.Threading.Tasks;

    /// <summary>
    /// The interface. Dont change this
    /// </summary>
    public interface ICalibrationParameterUtility
    {
        /// <summary>
        /// Current device it is bounded to.
        /// </summary>
        Device Dev { get; }

        /// <summary>
        /// Readonly.  Copy all parameters from the receiver.
        /// </summary>
        Task<byte[]> ReadAllCalibrationParameter();

        /// <summary>
        /// Readonly.  Copy all parameters from the receiver.
        /// </summary>
        Task<object> ReadAllCalibrationParameterAsBundle();

        /// <summary>
        /// Write parameters to the reveiver.
        /// </summary>
        /// <param name="data"> data </param>
        Task WriteAllCalibrationParameter(byte[] data);

        /// <summary>
        /// Write parameters to the reveiver.
        /// </summary>
        /// <param name="parameter">parameter </param>
        Task WriteCalibrationParameterAsBundle(object parameter);
    }
}
