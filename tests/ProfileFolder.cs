using System;
using System.IO;

namespace Zalvozo.Tests
{
    /// <summary>
    /// Points XDG_CONFIG_HOME, where Mono finds the application data folder, at a new temporary
    /// folder until disposed.
    /// </summary>
    public class ProfileFolder : IDisposable
    {
        private readonly string previous = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");

        public ProfileFolder()
        {
            Folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Folder);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Folder);
        }

        public string Folder { get; private set; }

        public virtual void Dispose()
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", previous);
            Directory.Delete(Folder, true);
        }
    }
}
