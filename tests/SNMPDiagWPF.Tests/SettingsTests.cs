/*
 * Saves a Configuration through SettingSaveLoad and loads it back with a new instance, then checks
 * that loading without any file still gives workable timing values. Each test instance points
 * XDG_CONFIG_HOME at its own new GUID folder, so no settings file carries over between tests.
 */
using System;
using System.IO;
using Xunit;

namespace SNMPDiagWPF.Tests
{
    public class SettingsTests : IDisposable
    {
        // The settings file lives in the application-data folder, which XDG_CONFIG_HOME sets here.
        private readonly string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        /// <summary>
        /// Kept so Dispose can put the environment back.
        /// </summary>
        private readonly string saved = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");

        public SettingsTests()
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", folder);
        }

        public void Dispose()
        {
            // Restores the variable first, then removes the folder together with any settings file
            // written to it.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", saved);
            if (Directory.Exists(folder))
                Directory.Delete(folder, true);
        }

        [Fact]
        public void SavedSettingsAreLoadedByANewInstance()
        {
            new SettingSaveLoad(new Configuration { TimeOut = 250, Delay = 3000, RespTimeOut = 700 }).Save();

            Configuration loaded = new SettingSaveLoad().Load();

            // Save writes to the SNMPDiagWPF subfolder of the configured folder, in settings.xml.
            Assert.True(File.Exists(Path.Combine(folder, "SNMPDiagWPF", "settings.xml")));
            Assert.Equal(250, loaded.TimeOut);
            Assert.Equal(3000, loaded.Delay);
            Assert.Equal(700, loaded.RespTimeOut);
        }

        [Fact]
        public void WithoutSettingsFileLoadGivesUsableDefaults()
        {
            // The folder is new for this instance, so no file exists and Load must fall back to
            // defaults.
            Configuration loaded = new SettingSaveLoad().Load();

            Assert.True(loaded.TimeOut >= 100);
            Assert.True(loaded.Delay >= 100);
            Assert.True(loaded.RespTimeOut > 0);
        }
    }
}
