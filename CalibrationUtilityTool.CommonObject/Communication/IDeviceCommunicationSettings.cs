namespace CalibrationUtilityTool.CommonObject.Communication
{
    public interface IDeviceCommunicationSettings
    {
        /// <summary>
        /// Brief device description.
        /// </summary>
        string Address { get; }
    }
}
