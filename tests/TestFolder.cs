/*
 * Gives each test a new temporary folder as the current folder, then restores the previous folder
 * on Dispose and deletes the new one with every file the test left.
 */
using System;
using System.IO;
using System.Threading;
using Xunit;

// Every test runs in a folder of its own as the current folder, where ConfigIO keeps its file.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PrineTia.Tests
{
    public abstract class TestFolder : IDisposable
    {
        private readonly string previous = Environment.CurrentDirectory;
        protected readonly string Folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        protected const string ConfigFile = @"C:\Windows\System32\\AllaLia_ConfigService.xml";

        protected TestFolder()
        {
            Directory.CreateDirectory(Folder);
            Environment.CurrentDirectory = Folder;
        }

        /// <summary>
        /// Polls every 100 ms up to 100 times, about 10 s, then asserts once more so a condition
        /// never met fails the test.
        /// </summary>
        protected static void WaitUntil(Func<bool> condition)
        {
            for (int i = 0; i < 100 && !condition(); i++)
                Thread.Sleep(100);
            Assert.True(condition());
        }

        public void Dispose()
        {
            Environment.CurrentDirectory = previous;
            Directory.Delete(Folder, true);
        }
    }
}
