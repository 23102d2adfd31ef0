namespace CalibrationUtilityTool.CommonObject.DeviceMap
{
    /// <summary>
    /// Device map of a calibration case, handed to the calibration-case plug-ins
    /// </summary>
    public interface IConfigurationMap
    {
    }
}
