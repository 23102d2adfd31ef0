/*
 * Chooses a signal error analyzer from the signal's ValueType string.
 */
using CalibrationUtilityTool.Services.Interfaces;

namespace CalibrationUtilityTool.Services
{
    using Calibration.Configuration.CalibrationTree;
    using System;
    using Calibration.Configuration.DataTypes;

    public static class SignalErrorAnalyzerFactory
    {
        public static ISignalErrorsAnalyzer GetInstance(Signal signal)
        {
            switch (signal.ValueType)
            {
                case nameof(ConfigValueType.DecimalWithErrorCode):
                    return new ContainerSystemSignalErrorsManager();
                case nameof(ConfigValueType.UInteger):
                    // UInteger signals get no analyzer, so callers must handle a null result.
                    return null;
                default:
                    // Any other value type, including a null ValueType, throws.
                    throw new ArgumentOutOfRangeException();
            }
        }
    }
}
