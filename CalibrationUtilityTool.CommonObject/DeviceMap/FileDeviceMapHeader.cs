/*
 * Header for a device map stored as a file. The path serves as the Bundle and is the source of
 * both Id and Name.
 */
using System.IO;

namespace CalibrationUtilityTool.CommonObject.DeviceMap
{
    public class FileDeviceMapHeader : IDeviceMapHeader
    {
        public FileDeviceMapHeader(string dev, string protocol, string filePath, string description)
        {
            Dev = dev;
            Protocol = protocol;
            // Id is the path string's hash, so within a run one path gives one Id, while distinct
            // paths may still collide.
            Id = filePath.GetHashCode();
            FilePath = filePath;
            Description = description;
        }

        public int Id { get; }

        public string Name => Path.GetFileNameWithoutExtension(FilePath);

        public string Protocol { get; }

        public string Description { get; }

        public string Dev { get; }

        public object Bundle => FilePath;

        public string FilePath { get; }
    }
}
