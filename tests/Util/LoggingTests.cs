/*
 * Checks that a failed profile load is logged through log4net as a warning naming the file. The
 * class derives from TemporaryFolder, and xUnit disposes the test class instance, which removes
 * the folder.
 */
using System;
using System.IO;
using log4net.Appender;
using log4net.Config;
using Xunit;
using Zalvozo.Entity.Profiles;

namespace Zalvozo.Tests.Util
{
    public class LoggingTests : TemporaryFolder
    {
        [Fact]
        public void WhatTheLibraryLogsReachesLog4Net()
        {
            MemoryAppender appender = new MemoryAppender();
            // Attaches an in-memory appender to the log4net repository of the library's assembly,
            // so the library's own log calls are captured.
            BasicConfigurator.Configure(log4net.LogManager.GetRepository(typeof(SynchronizedProfilesStorage).Assembly), appender);
            string fileName = Path.Combine(Folder, SynchronizedProfilesStorage.ProfilesFileName);
            // Content that cannot be parsed makes Load fail.
            File.WriteAllText(fileName, "not xml");

            SynchronizedProfilesStorage storage = new SynchronizedProfilesStorage(1000) { ProfilesDataFileName = fileName };

            // Load is expected to both throw and log. The assertion after it looks for a Warn
            // event whose message includes the full file path.
            Assert.Throws<InvalidOperationException>(() => storage.Load());
            Assert.Contains(appender.GetEvents(), e => e.Level == log4net.Core.Level.Warn && e.RenderedMessage.Contains(fileName));
        }
    }
}
