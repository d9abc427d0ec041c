using System;
using System.IO;
using System.Xml.Serialization;

namespace SNMPDiagWPF
{
    /// <summary>
    /// The user's settings, in milliseconds: TimeOut is the SNMP receive timeout, Delay the polling
    /// period and RespTimeOut how long a device search waits for answers.
    /// </summary>
    public class Configuration
    {
        public int TimeOut { get; set; } = 1000;
        public int Delay { get; set; } = 1000;
        public int RespTimeOut { get; set; } = 2000;
    }

    /// <summary>
    /// Keeps the Configuration as XML in the user's application-data folder.
    /// </summary>
    public class SettingSaveLoad
    {
        private readonly Configuration config;

        private static string FilePath => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData, Environment.SpecialFolderOption.Create), "SNMPDiagWPF", "settings.xml");

        public SettingSaveLoad() : this(new Configuration()) { }

        public SettingSaveLoad(Configuration config)
        {
            this.config = config;
        }

        /// <summary>
        /// The saved settings, or the defaults when there is no readable settings file.
        /// </summary>
        public Configuration Load()
        {
            try
            {
                using (var stream = File.OpenRead(FilePath))
                {
                    return (Configuration)new XmlSerializer(typeof(Configuration)).Deserialize(stream);
                }
            }
            catch (Exception)
            {
                return config;
            }
        }

        public void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
            using (var stream = File.Create(FilePath))
            {
                new XmlSerializer(typeof(Configuration)).Serialize(stream, config);
            }
        }
    }
}
