namespace CalibrationUtilityTool.CommonObject.Communication
{
    /// <summary>
    /// Communication, keeping current index.
    /// </summary>
    public interface IParametersCommunication
    {
        object Id { get; }
    }
}
