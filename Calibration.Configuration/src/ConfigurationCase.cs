namespace Calibration.Configuration
{
    /// <summary>
    /// Configuration of a calibration case, handed to the calibration-case plug-ins
    /// </summary>
    public class ConfigurationCase
    {
    }
}
