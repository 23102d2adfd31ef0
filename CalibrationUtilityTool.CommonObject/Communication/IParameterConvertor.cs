namespace CalibrationUtilityTool.CommonObject.Communication
{
    using CalibrationUtilityTool.CommonObject.ConfigurationClasses;

    /// <summary>
    /// Converter from model of Parameter inside Calibration.Configuration to an actual Device Parameter.
    /// </summary>
    public interface IParameterConvertor
    {
        Parameter Convert(Calibration.Configuration.TreeNodes.Parameter parameter);
    }
}
