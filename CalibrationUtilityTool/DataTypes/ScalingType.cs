namespace CalibrationUtilityTool.DataTypes
{
    /// <summary>
    /// Преобразование между сигналом канала и значением датчика
    /// </summary>
    public enum ScalingType
    {
        None,
        LinearCharacteristic,
        Resistance
    }
}
