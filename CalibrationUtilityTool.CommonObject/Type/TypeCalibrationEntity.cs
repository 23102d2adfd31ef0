/*
 * Kind of calibration entity: a device or a container.
 */
namespace CalibrationUtilityTool.CommonObject.Type
{
    public enum TypeCalibrationEntity
    {
        Device,
        Container,
    }
}
