using System;
using System.IO;
using System.Linq;
using Obnotec.TISIS.FeaturesLogger;
using Xunit;

namespace TISIS.Tests
{
    /// <summary>
    /// The features tracker is a process-wide singleton whose server address and fallback file
    /// are read from the environment when it is first used; these tests point the server at a
    /// closed port on this machine and the fallback file into the temp folder, so every upload
    /// fails locally and lands in that file.
    /// </summary>
    public class FeaturesTests
    {
        static FeaturesTests()
        {
            Environment.SetEnvironmentVariable("TISIS_FEATURES_SERVER", "https://127.0.0.1:1/");
            Environment.SetEnvironmentVariable("TISIS_FEATURES_FILE",
                Path.Combine(Path.GetTempPath(), "tisis-features-" + Guid.NewGuid().ToString("N") + ".log"));
        }

        private static string[] FallbackLines(string _Project)
        {
            string file = FeaturesTracking.TISIS_FEATURES_FILE;
            Assert.StartsWith(Path.GetTempPath(), file);
            return File.Exists(file) ? File.ReadAllLines(file).Where(l => l.Contains(";" + _Project + ";")).ToArray() : new string[0];
        }

        [Fact]
        public void TrackedFeature_IsCountedInCache_AndWrittenToFallbackFileWhenUploadFails()
        {
            string project = "Proj" + Guid.NewGuid().ToString("N");
            FeaturesTracking.InstanceOf.TrackFeature(project, "1.0", EnumFeatureType.DocumentSave.ToString());
            FeaturesTracking.InstanceOf.TrackFeature(project, "1.0", EnumFeatureType.DocumentSave.ToString(), _Counter: 2);

            Assert.False(FeaturesTracking.InstanceOf.SaveFeatures());

            string[] fields = Assert.Single(FallbackLines(project)).Split(';');
            Assert.Equal(7, fields.Length);
            Assert.Equal(64, fields[0].Length); // client id: SHA-256 in hex
            Assert.Equal(64, fields[1].Length); // hardware id: SHA-256 in hex
            Assert.Equal(new[] { project, "1.0", "DocumentSave", "3" }, fields.Skip(2).Take(4));
            DateTime.Parse(fields[6]);
        }

        [Fact]
        public void FailedSave_ClearsCache_SoNextSaveWritesNothingAgain()
        {
            string project = "Proj" + Guid.NewGuid().ToString("N");
            FeaturesTracking.InstanceOf.TrackFeature(project, "1.0", "Plot2D", "client", "hardware");
            FeaturesTracking.InstanceOf.SaveFeatures();
            FeaturesTracking.InstanceOf.SaveFeatures();

            Assert.Equal(new[] { "client;hardware;" + project + ";1.0;Plot2D;1" },
                FallbackLines(project).Select(l => l.Substring(0, l.LastIndexOf(';'))));
        }
    }
}
