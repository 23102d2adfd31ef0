namespace CalibrationUtilityTool.DataTypes
{
    /// <summary>
    /// Часть дерева калибровки, с которой работает калибровка
    /// </summary>
    public enum IOType
    {
        Inputs,
        Outputs,
        PointsInputs
    }
}
