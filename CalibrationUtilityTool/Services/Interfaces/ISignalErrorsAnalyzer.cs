namespace CalibrationUtilityTool.Services.Interfaces
{
    public interface ISignalErrorsAnalyzer
    {
        bool IsSignalError(object signalValue);
    }
}
