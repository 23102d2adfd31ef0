#region Using Directives

using CalibrationUtilityTool.CommonResources.Managers.Base;
using CalibrationUtilityTool.CommonResources.Models.FileManagers;
using CalibrationUtilityTool.DataTypes;
using CalibrationUtilityTool.Managers.Interfaces;
using CalibrationUtilityTool.Services.Interfaces;
using CalibrationUtilityTool.Temporary;
using CalibrationUtilityTool.CommonObject;

#endregion

namespace CalibrationUtilityTool.Services
{
    /// <summary>
    /// Chooses the coefficient service by the calibration service type string; any other string
    /// throws ArgumentOutOfRangeException.
    /// </summary>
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
