/*
 * Tests the shared helpers: Retry.Do, unpacking of device archives by ZipManager, Cleaner, JSON
 * serialization, string zipping, logging and the localized resources. MakeArchive builds zip files
 * in CalibrationArchivesPath for the ZipManager tests, and each of those tests deletes its
 * archives in a finally block. The later file-system tests also work in Default's folders, so they
 * depend on one another's leftovers only through those paths.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.IO.Compression;
using System.Runtime.Serialization;
using System.Threading.Tasks;
using CalibrationUtilityTool.CommonTools;
using CalibrationUtilityTool.CommonTools.Serialization;
using CalibrationUtilityTool.Config;
using CalibrationUtilityTool.Config.Logging;
using CalibrationUtilityTool.Localization.Properties;
using NLog;
using Xunit;

// The program works in fixed folders under Default.ProgramDataPath, so tests must not overlap.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CalibrationUtilityTool.Tests
{
    public class CommonToolsTests
    {
        [Fact]
        public async Task Retry_ReturnsTheFirstSuccessAfterFailures()
        {
            var calls = 0;
            // The call throws on tries 1 and 2 and returns 3 on the third. So Retry.Do is expected
            // to try at least three times when no count is given, and to return the first
            // successful result.
            var result = await Retry.Do(() => ++calls < 3 ? throw new IOException() : Task.FromResult(calls), TimeSpan.Zero);
            Assert.Equal(3, result);
        }

        [Fact]
        public async Task Retry_ThrowsEveryFailureAfterTheLastTry()
        {
            var calls = 0;
            // With a count of 2, the AggregateException is expected to hold both failures in the
            // order they happened.
            var error = await Assert.ThrowsAsync<AggregateException>(() => Retry.Do(() => throw new IOException((++calls).ToString()), TimeSpan.Zero, 2));
            Assert.Equal(new[] { "1", "2" }, error.InnerExceptions.Select(e => e.Message));
        }

        /// <summary>
        /// Each entry's text is its own name, so a test can tell from a file's content which
        /// archive was unpacked. ZipFile.Open in Create mode needs the folder to exist and fails if
        /// the zip already exists, which is why callers delete their archives afterwards.
        /// </summary>
        internal static string MakeArchive(string name, params string[] entries)
        {
            Directory.CreateDirectory(Default.CalibrationArchivesPath);
            var path = Path.Combine(Default.CalibrationArchivesPath, name + ".zip");
            using (var zip = ZipFile.Open(path, ZipArchiveMode.Create))
                foreach (var entry in entries)
                    using (var writer = new StreamWriter(zip.CreateEntry(entry).Open()))
                        writer.Write(entry);
            return path;
        }

        [Fact]
        public void ZipManager_UnpacksJsonAndImagesOfTheDeviceArchive()
        {
            // Expects the .json to go to JsonTempPath, the .svg to ImageTempPath, and the .txt to
            // be skipped.
            var archive = MakeArchive("UnitTestDevice", "tree.json", "scheme.svg", "notes.txt");
            try
            {
                new ZipManager().UnpackArchiveFromDrive("UnitTestDevice");
                Assert.Equal("tree.json", File.ReadAllText(Path.Combine(Default.JsonTempPath, "tree.json")));
                Assert.True(File.Exists(Path.Combine(Default.ImageTempPath, "scheme.svg")));
                Assert.False(File.Exists(Path.Combine(Default.JsonTempPath, "notes.txt")));
            }
            finally { File.Delete(archive); }
        }

        [Fact]
        public void ZipManager_PicksTheArchiveWhoseTemplateMatchesTheName()
        {
            var archive = MakeArchive("UnitTestDevice-2xx", "template.json");
            var exact = MakeArchive("UnitTestDevice-216", "exact.json");
            try
            {
                // No archive is named -215, so the x characters of "-2xx" are expected to match
                // any single character.
                new ZipManager().UnpackArchiveFromDrive("UnitTestDevice-215");
                Assert.True(File.Exists(Path.Combine(Default.JsonTempPath, "template.json")));

                // an archive of the exact name wins over the template, and a longer name is no match
                new ZipManager().UnpackArchiveFromDrive("UnitTestDevice-216");
                Assert.True(File.Exists(Path.Combine(Default.JsonTempPath, "exact.json")));
                // "-2150" is one character longer than the template, so it matches nothing and
                // gives FileNotFoundException.
                Assert.Throws<FileNotFoundException>(() => new ZipManager().UnpackArchiveFromDrive("UnitTestDevice-2150"));
            }
            finally { File.Delete(archive); File.Delete(exact); }
        }

        [Fact]
        public void ZipManager_MissingArchiveThrowsTheLocalizedMessage()
        {
            // The folder is created first, so the exception comes from the missing archive and not
            // from a missing folder.
            Directory.CreateDirectory(Default.CalibrationArchivesPath);
            var error = Assert.Throws<FileNotFoundException>(() => new ZipManager().UnpackArchiveFromDrive("NoSuchDevice"));
            Assert.Equal(Resources.ConfigurationProtocol_ArchiveWasNotFound, error.Message);
        }

        [Fact]
        public void Cleaner_RemovesTheTemporaryAndDeviceArchiveFolders()
        {
            // Both folders are made first, so Clear has something to remove whatever earlier tests
            // left.
            Directory.CreateDirectory(Default.JsonTempPath);
            Directory.CreateDirectory(Default.CalibrationPath);
            Cleaner.Clear();
            Assert.False(Directory.Exists(Default.TempPath));
            Assert.False(Directory.Exists(Default.CalibrationPath));
        }

        [DataContract]
        public class Sample
        {
            [DataMember] public string Name { get; set; }
            [DataMember] public object Value { get; set; }
        }

        [Fact]
        public void Serialization_JsonRoundTripKeepsKnownTypes()
        {
            // Value is declared as object, so the inner Sample can only come back as a Sample
            // through the known-types list passed to both calls.
            var json = Serialization.SerializeJson(new Sample { Name = "a", Value = new Sample { Name = "b" } }, new[] { typeof(Sample) });
            var back = (Sample)Serialization.DeserializeJson(json, typeof(Sample), new[] { typeof(Sample) });
            Assert.Equal("b", ((Sample)back.Value).Name);
        }

        [Fact]
        public void FileZipping_RoundTrip()
        {
            // Cyrillic text checks that the round trip keeps characters outside ASCII.
            Assert.Equal("Калибровка", FileZipping.Unzip(FileZipping.Zip("Калибровка")));
        }

        [Fact]
        public void Logging_WritesThroughTheShippedConfigIntoTheLogFolder()
        {
            // The GUID marker finds this run's line in a log file that may hold lines from earlier
            // runs. Flush is needed because NLog targets can buffer, and the file is read right
            // after.
            JalmenexLogging.ReconfigLoggers(Default.LoggingPath);
            var marker = Guid.NewGuid().ToString();
            JalmenexLogging.LogErrorMessage(GetType(), "Method", JalmenexLogging.FormatAsParameters(new Dictionary<string, object> { { "p", null } }), marker);
            LogManager.Flush();
            var text = File.ReadAllText(Path.Combine(Default.LoggingPath, "CalibrationUtilityTool.log"));
            // Expects a null argument to print as "(null)" and the message to follow a "|" after
            // the method and its parameters.
            Assert.Contains($"Method(p = (null))|{marker}", text);
        }

        [Fact]
        public void Localization_ReadsTheStringsFromTheResources()
        {
            Assert.Equal("Далее", Resources.Next);
            // The message holds literal \n line breaks, compared exactly.
            Assert.Equal("Устройство не доступно\nдля работы.\nПроверьте\nподключение.", Resources.NotificationDeviceOfflineMessage);
        }
    }
}
