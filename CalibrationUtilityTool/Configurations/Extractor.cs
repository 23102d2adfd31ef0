using System.IO;
using System.Linq;
using CalibrationUtilityTool.Config;

namespace CalibrationUtilityTool.Configurations
{
    /// <summary>
    /// Puts the calibration archives that the program ships, embedded by the build, where
    /// ZipManager looks for them.
    /// </summary>
    public static class Extractor
    {
        private const string ArchivePrefix = "CalibrationArchives/";

        public static void ExtractResources()
        {
            var assembly = typeof(Extractor).Assembly;
            Directory.CreateDirectory(Default.CalibrationArchivesPath);
            foreach (var name in assembly.GetManifestResourceNames().Where(name => name.StartsWith(ArchivePrefix)))
            {
                using (var resource = assembly.GetManifestResourceStream(name))
                using (var file = File.Create(Path.Combine(Default.CalibrationArchivesPath, name.Substring(ArchivePrefix.Length))))
                {
                    resource.CopyTo(file);
                }
            }
        }
    }
}
