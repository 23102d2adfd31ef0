/*
 * Treats a signal value as an error when its text does not parse as a float under the current
 * culture.
 */
namespace CalibrationUtilityTool.Services
{
    public class ContainerSystemSignalErrorsManager : Interfaces.ISignalErrorsAnalyzer
    {
        public ContainerSystemSignalErrorsManager()
        {
        }
       
        public  bool IsSignalError(object signalValue)
        {
            // A null signalValue throws here instead of returning true.
            return !float.TryParse(signalValue.ToString(), out float result);
        }

       
    }
}
