using Xunit;

namespace CommonInstallPlugin.Tests
{
    public class CleanUpManagerTests
    {
        private class PathCleanUpManager : CleanUpManager
        {
            public string Ensure(string strPath)
            {
                return EnsurePathFlash(strPath);
            }
        }

        [Fact]
        public void EnsurePathFlashLeavesOneTrailingBackslash()
        {
            Assert.Equal("C:\\ProgramData\\", new PathCleanUpManager().Ensure("C:\\ProgramData\\\\"));
        }
    }
}
