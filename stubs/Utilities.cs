// Stand-in for the ASCOM Platform's NotConnectedException and ASCOM.Utilities: only the members that
// the hub calls. Values and logs are kept as text files under the user's application-data folder.
using System;
using System.IO;

namespace ASCOM
{
    public class NotConnectedException : Exception
    {
        public NotConnectedException(string message) : base(message) { }
    }
}

namespace ASCOM.Utilities
{
    /// <summary>
    /// While enabled, appends each message with its identifier as a line to the log file: the file
    /// named, else ASCOM/Logs/(logFileType).txt under the application-data folder.
    /// </summary>
    public class TraceLogger : IDisposable
    {
        private readonly string file;

        public TraceLogger(string logFileName, string logFileType)
        {
            file = logFileName != "" ? logFileName : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "ASCOM", "Logs", logFileType + ".txt");
        }

        public bool Enabled { get; set; }

        public void LogMessage(string identifier, string message)
        {
            if (!Enabled) return;
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.AppendAllText(file, $"{DateTime.Now:HH:mm:ss.fff} {identifier} {message}{Environment.NewLine}");
        }

        /// <summary>
        /// Each line is written and closed at once, so nothing is held open to release.
        /// </summary>
        public void Dispose() { }
    }

    public class Util : IDisposable
    {
        public void Dispose() { }
    }

    /// <summary>
    /// Each value is a text file: ASCOM/Profile/(DeviceType)/(driverId)/(subKey)/(name) under the
    /// application-data folder.
    /// </summary>
    public class Profile : IDisposable
    {
        public string DeviceType { get; set; }

        public string GetValue(string driverId, string name, string subKey, string defaultValue)
        {
            string file = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "ASCOM", "Profile", DeviceType, driverId, subKey, name);
            return File.Exists(file) ? File.ReadAllText(file).Trim() : defaultValue;
        }

        public void Dispose() { }
    }
}
