/*
 * Display option for a value, with None as the zero default.
 */
namespace CalibrationUtilityTool.CommonObject.ConfigurationClasses
{
    public enum DesiredViewType
    {
        None = 0,
        DecimalWithErrorCode = 1
    }
}
