/*
 * Three setting kinds with no explicit values, so they are numbered 0, 1 and 2 in declaration
 * order.
 */
namespace CalibrationUtilityTool.CommonObject.DataTypes
{
    /// <summary>
    /// Типы настроек для вычисления кодов регистров конфигурации прибора
    /// </summary>
    public enum SettingType
    {
        SensorType,
        Timeout,
        Signal
    }
}
