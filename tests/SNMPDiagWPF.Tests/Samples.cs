using System;
using System.IO;
using System.Linq;

namespace SNMPDiagWPF.Tests
{
    /// <summary>
    /// The device stand-in's sample values files.
    /// </summary>
    internal static class Samples
    {
        public static string PathOf(string kind)
        {
            var folder = new DirectoryInfo(AppContext.BaseDirectory);
            while (!Directory.Exists(Path.Combine(folder.FullName, "stubs", "DeviceAgent", "samples")))
                folder = folder.Parent;
            return Path.Combine(folder.FullName, "stubs", "DeviceAgent", "samples", kind + ".txt");
        }

        /// <summary>
        /// The identity string the sample serves for OidCommon.oidCommonName.
        /// </summary>
        public static string Identity(string kind)
        {
            string prefix = OidCommon.oidCommonName.Value + " STRING ";
            return File.ReadLines(PathOf(kind)).First(x => x.StartsWith(prefix)).Substring(prefix.Length);
        }
    }
}
