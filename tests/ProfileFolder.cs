using System;

namespace Zalvozo.Tests
{
    /// <summary>
    /// Points XDG_CONFIG_HOME, where Mono finds the application data folder, at a new temporary
    /// folder until disposed.
    /// </summary>
    public class ProfileFolder : TemporaryFolder
    {
        private readonly string previous = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");

        public ProfileFolder()
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Folder);
        }

        public override void Dispose()
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", previous);
            base.Dispose();
        }
    }
}
