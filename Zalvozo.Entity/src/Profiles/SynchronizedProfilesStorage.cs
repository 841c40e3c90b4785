/*
 * Loads and saves a ProfileList as XML in a single file, and guards that access across processes
 * with a named inter-process lock. Load and Save each take the lock first. Save always releases
 * it, while Load(true) keeps it held, so a caller can read, change and then Save without another
 * process writing in between. The file path defaults to a folder under the user's application data
 * unless ProfilesDataFileName is set.
 */
using System;
using System.IO;
using System.Reflection;
using System.Xml.Serialization;
using Zalvozo.Util.Logging;
using Zalvozo.Util.Threading;

namespace Zalvozo.Entity.Profiles
{
    public sealed class SynchronizedProfilesStorage : IDisposable
    {
        /// <summary>
        /// Every instance uses this same lock name, so all processes using this class wait on one
        /// shared lock.
        /// </summary>
        public const string ProfilesShareMutexName = @"Global/ZalvozoProfile_FBB52EFC99834b41AC575B64B0E6DB28";
        public const string ProfilesFileName = "Profiles.dat";

        public static string DefaultStoragePath
        {
            get
            {
                return System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Zalvozo");
            }
        }
        
        public static string DefauleProfilesDataFileName
        {
            get
            {
                return Path.Combine(DefaultStoragePath, ProfilesFileName);
            }
        }

        public string StoragePath
        {
            get
            {
                // When a custom file name is set, the storage folder is that file's directory, so
                // Load creates that folder and not the default one.
                if (profilesDataFileName != null) return Path.GetDirectoryName(profilesDataFileName);
                return DefaultStoragePath;
            }
        }

        public string ProfilesDataFileName
        {
            get
            {
                // Setting null makes the default file name apply again.
                return profilesDataFileName ?? DefauleProfilesDataFileName;
            }

            set
            {
                profilesDataFileName = value;
            }
        }
        
        private readonly InterProcessLock locker = new InterProcessLock(ProfilesShareMutexName);
        private readonly int lockerTimeout;
        private static readonly ILog log = LogManagerFactory.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private string profilesDataFileName;

        public ProfileList Load()
        {
            return Load(false);
        }

        public ProfileList Load(bool keepLocked)
        {
            ProfileList result = null;
            AcquireLock();
            try
            {
                string storagePath = StoragePath;
                if (!Directory.Exists(storagePath)) Directory.CreateDirectory(storagePath);

                var fileName = ProfilesDataFileName;
                if (File.Exists(fileName))
                {
                    var xmlSerializer = new XmlSerializer(typeof(ProfileList));
                    try
                    {
                        using (var stream = File.OpenRead(fileName))
                        {
                            result = (ProfileList)xmlSerializer.Deserialize(stream);
                        }
                    }
                    catch (Exception ex)
                    {
                        // A corrupt or unreadable file is logged and the error goes on to the
                        // caller, so no later Save replaces the stored profiles with an empty list.
                        log.Warn("Can't read profiles information from " + fileName + ": " + ex.Message);
                        if (log.IsDebugEnabled) log.Debug(ex);
                        throw;
                    }
                }

                // The result is never null. A missing file yields an empty list.
                if (result == null) result = new ProfileList();
            }
            finally
            {
                // With keepLocked true, the lock stays held even when reading throws, so the
                // caller must later call Save or ReleaseLock.
                if (!keepLocked) ReleaseLock();
            }
            return result;
        }

        public void Save(ProfileList profiles)
        {
            AcquireLock();
            try
            {
                var serializer = new XmlSerializer(typeof(ProfileList));
                // File.Create truncates an existing file, so the stored profiles are replaced
                // entirely. It also doesn't create the folder and throws if the folder is missing,
                // which a prior Load would have created.
                using (var stream = File.Create(ProfilesDataFileName))
                {
                    serializer.Serialize(stream, profiles);
                }
            }
            finally
            {
                ReleaseLock();
            }
        }

        public void AcquireLock()
        {
            locker.AcquireLock(lockerTimeout);
        }

        public void ReleaseLock()
        {
            // The IsAcquired check lets this run when the lock isn't held, as after Save or
            // Load(false), or from Dispose.
            if (locker.IsAcquired)
                locker.ReleaseLock();
        }

        public SynchronizedProfilesStorage() : this(30000)
        {
        }

        public SynchronizedProfilesStorage(int lockerTimeout)
        {
            // Values below -1 are rejected, and every other value is passed to the lock unchanged
            // on each AcquireLock.
            if (lockerTimeout < -1) throw new ArgumentOutOfRangeException("lockerTimeout");
            this.lockerTimeout = lockerTimeout;
        }

        #region Dispose

        private bool disposed;

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (disposing)
                {
                    // The lock is released only on an explicit Dispose. The finalizer passes false
                    // and leaves the lock object alone.
                    ReleaseLock();
                }
                // Setting the flag makes later Dispose calls do nothing.
                disposed = true;
            }
        }

        /// <summary>
        /// Releases unmanaged resources and performs other cleanup operations before the
        /// <see cref="SynchronizedProfilesStorage"/> is reclaimed by garbage collection.
        /// </summary>
        ~SynchronizedProfilesStorage()
        {
            Dispose(false);
        }

        #endregion
    }
}
