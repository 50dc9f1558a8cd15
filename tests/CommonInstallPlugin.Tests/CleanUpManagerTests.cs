/*
 * Checks that EnsurePathSlash trims a doubled trailing backslash to a single one, calling it
 * through a small CleanUpManager subclass.
 */
using Xunit;

namespace CommonInstallPlugin.Tests
{
    public class CleanUpManagerTests
    {
        /// <summary>
        /// Subclass whose Ensure forwards to EnsurePathSlash so the test can call it.
        /// </summary>
        private class PathCleanUpManager : CleanUpManager
        {
            public string Ensure(string strPath)
            {
                return EnsurePathSlash(strPath);
            }
        }

        [Fact]
        public void EnsurePathSlashLeavesOneTrailingBackslash()
        {
            Assert.Equal("C:\\ProgramData\\", new PathCleanUpManager().Ensure("C:\\ProgramData\\\\"));
        }
    }
}
