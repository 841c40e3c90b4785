using System;
using System.IO;

namespace Zalvozo.Tests
{
    /// <summary>
    /// A new temporary folder, deleted with its content when disposed.
    /// </summary>
    public class TemporaryFolder : IDisposable
    {
        public TemporaryFolder()
        {
            Folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Folder);
        }

        public string Folder { get; private set; }

        public virtual void Dispose()
        {
            Directory.Delete(Folder, true);
        }
    }
}
