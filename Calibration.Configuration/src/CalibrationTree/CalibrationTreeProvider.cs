using System;
using System.IO;
using Calibration.Configuration.DataTypes;
using CalibrationUtilityTool.CommonTools.Serialization;

namespace Calibration.Configuration.CalibrationTree
{
    public interface ICalibrationTreeProvider
    {
        /// <summary>
        /// Reads the tree from the unpacked calibration archive in the given folder
        /// </summary>
        CalibrationTree DeserializeCalibrationData(string path);
    }

    public class CalibrationTreeProviderFactory
    {
        public ICalibrationTreeProvider GetInstance(ProviderType providerType, string language)
        {
            switch (providerType)
            {
                case ProviderType.Json:
                    return new JsonCalibrationTreeProvider(language);
                default:
                    throw new ArgumentOutOfRangeException(nameof(providerType), providerType, null);
            }
        }
    }

    /// <summary>
    /// Reads the tree of one language: an archive holds a tree file "&lt;language&gt;.json" for
    /// each language its device names itself in.
    /// </summary>
    public class JsonCalibrationTreeProvider : ICalibrationTreeProvider
    {
        private string Language { get; }

        public JsonCalibrationTreeProvider(string language)
        {
            Language = language;
        }

        public CalibrationTree DeserializeCalibrationData(string path)
        {
            var json = File.ReadAllText(Path.Combine(path, Language + ".json"));
            return (CalibrationTree)Serialization.DeserializeJson(json, typeof(CalibrationTree), new Type[0]);
        }
    }
}
