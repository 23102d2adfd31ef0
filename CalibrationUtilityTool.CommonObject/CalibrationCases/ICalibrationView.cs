/*
 * Calibration view that adds an asynchronous load of calibration parameters.
 */
namespace CalibrationUtilityTool.CommonObject.CalibrationCases
{
    using System.Threading.Tasks;

    public interface ICalibrationView : ICalibrationPlg
    {
        Task LoadCalibrationParameters();
    }
}
