namespace CalibrationUtilityTool.CommonTools.Serialization
{
    public interface IArchiveManager
    {
        void UnpackArchiveFromDevice(string fileName);

        void UnpackArchiveFromDrive(string fileName);
    }
}
