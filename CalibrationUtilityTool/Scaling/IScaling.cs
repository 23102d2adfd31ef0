namespace CalibrationUtilityTool.Scaling
{
    /// <summary>
    /// Converts a sensor value into the channel's signal (Scale) and a signal into the sensor value
    /// (ReverseScale).
    /// </summary>
    public interface IScaling
    {
        double Scale(double signalValue);

        double ReverseScale(object signalValue);
    }
}
