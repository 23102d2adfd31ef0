/*
 * Unpacks a device's zip archive into the temporary JSON and image folders from configuration,
 * extracting only .json and .svg entries. The device path reads <name>.zip from the calibration
 * folder. The drive path reads from the archives folder, first matching the name against archive
 * names in which a lowercase x stands for any single character. Both paths end in UnpackArchive,
 * which wipes the temporary folder first, so each call replaces the previous unpack.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text.RegularExpressions;
using CalibrationUtilityTool.Config;
using CalibrationUtilityTool.Localization.Properties;

namespace CalibrationUtilityTool.CommonTools.Serialization
{
    using Config = CalibrationUtilityTool.Config;

    public class ZipManager : IArchiveManager
    {
        private const string ZipExt = ".zip";
        private const string JsonExt = ".json";
        private const string ImageExt = ".svg";

        public void UnpackArchiveFromDevice(string deviceName)
        {
            var fullZipName = deviceName + ZipExt;
            var zipPath = Path.Combine(Config.Default.CalibrationPath, fullZipName);
            UnpackArchive(zipPath);
        }

        public void UnpackArchiveFromDrive(string deviceName)
        {
            deviceName = GetTargetArchiveName(deviceName);
            var fullZipName = deviceName + ZipExt;
            var zipPath = Path.Combine(Config.Default.CalibrationArchivesPath, fullZipName);
            UnpackArchive(zipPath);
        }

        /// <summary>
        /// If anything fails while the archive file is absent, the error becomes a
        /// FileNotFoundException with a localized message. When the file exists, the filter is
        /// false and the original exception propagates unchanged.
        /// </summary>
        private void UnpackArchive(string zipFilePath)
        {
            try
            {
                if (Directory.Exists(Config.Default.TempPath))
                {
                    Directory.Delete(Config.Default.TempPath, true);
                }

                Directory.CreateDirectory(Config.Default.JsonTempPath);
                Directory.CreateDirectory(Config.Default.ImageTempPath);

                using (ZipArchive archive = ZipFile.OpenRead(zipFilePath))
                {
                    foreach (var entry in archive.Entries)
                    {
                        // The extension checks ignore case, so FOO.JSON qualifies; entries with
                        // other extensions are skipped.
                        if (entry.FullName.EndsWith(JsonExt, StringComparison.OrdinalIgnoreCase))
                        {
                            var jsonPath = GetEntryPath(Config.Default.JsonTempPath, entry.FullName);
                            if (jsonPath != null)
                            {
                                entry.ExtractToFile(jsonPath);
                            }
                        }

                        if (entry.FullName.EndsWith(ImageExt, StringComparison.OrdinalIgnoreCase))
                        {
                            var imagePath = GetEntryPath(Config.Default.ImageTempPath, entry.FullName);
                            if (imagePath != null)
                            {
                                entry.ExtractToFile(imagePath);
                            }
                        }
                    }
                }
            }
            catch (Exception) when (!File.Exists(zipFilePath))
            {
                throw new FileNotFoundException(Resources.ConfigurationProtocol_ArchiveWasNotFound);
            }
        }

        /// <summary>
        /// Resolves the entry under basePath and returns null when it would land outside it, e.g.
        /// "..\a.json" resolves above the folder and is skipped. The separator appended to the base
        /// keeps a sibling folder such as json2 from passing the prefix test.
        /// </summary>
        private static string GetEntryPath(string basePath, string entryName)
        {
            var baseFullPath = Path.GetFullPath(basePath).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            var entryFullPath = Path.GetFullPath(basePath + "\\" + entryName);
            return entryFullPath.StartsWith(baseFullPath, StringComparison.OrdinalIgnoreCase) ? entryFullPath : null;
        }

        /// <summary>
        /// An exact archive &lt;name&gt;.zip wins. Otherwise the first template matching the whole
        /// name is used, e.g. template ABx1 matches device AB71 and yields ABx1. With no match, the
        /// name is returned unchanged.
        /// </summary>
        private string GetTargetArchiveName(string deviceName)
        {
            var commonTemplates = GetCommonTemplates();
            if (!commonTemplates.Any() || File.Exists(Path.Combine(Config.Default.CalibrationArchivesPath, deviceName + ZipExt)))
            {
                return deviceName;
            }

            foreach (var key in commonTemplates.Keys.Where(regEx => regEx.IsMatch(deviceName)))
            {
                return commonTemplates[key];
            }

            return deviceName;
        }

        /// <summary>
        /// Every file name in the archives folder that contains a lowercase x becomes a template.
        /// Regex.Escape leaves x untouched, so each x becomes a one-character wildcard, with the
        /// pattern anchored at both ends.
        /// </summary>
        private Dictionary<Regex, string> GetCommonTemplates()
        {
            var calibrationsArchives = Directory.GetFiles(Config.Default.CalibrationArchivesPath).Select(fileName => Path.GetFileNameWithoutExtension(fileName));
            return calibrationsArchives.Where(shortFileName => shortFileName.Contains("x"))
                                       .ToDictionary(shortFileName => new Regex("^" + Regex.Escape(shortFileName).Replace('x', '.') + "$"), shortFileName => shortFileName);
        }
    }
}
