/*
 * Maps a rule-type string to a calibration coefficients service bound to the device. Only the
 * exact string "Container system rule" is handled; any other value, including null, throws
 * ArgumentOutOfRangeException.
 */
#region Using Directives

using CalibrationUtilityTool.DataTypes;
using CalibrationUtilityTool.Services.Interfaces;
using CalibrationUtilityTool.CommonObject;

#endregion

namespace CalibrationUtilityTool.Services
{
    public static class CalibrationCoefficientsServiceFactory
    {
        public static ICalibrationCoefficientsService GetInstance(string type, Device device)
        {
             if (type == "Container system rule")
            {
                return new ContainerSystemCalibrationService(device);
            }
            else
                throw new System.ArgumentOutOfRangeException();
        }
    }
}
