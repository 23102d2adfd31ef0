/*
 * Contract for unpacking a named device's archive from two sources.
 */
namespace CalibrationUtilityTool.CommonTools.Serialization
{
    public interface IArchiveManager
    {
        void UnpackArchiveFromDevice(string deviceName);

        void UnpackArchiveFromDrive(string deviceName);
    }
}
