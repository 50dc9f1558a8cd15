/*
 * Calls Regedit.OpenRootKey with each root abbreviation and compares the returned key's Name with
 * the expected hive name, one InlineData row per case.
 */
using Microsoft.Win32;
using Xunit;

namespace CommonInstallPlugin.Tests
{
    public class RegeditTests
    {
        [Theory]
        [InlineData("HKLM", "HKEY_LOCAL_MACHINE")]
        [InlineData("HKCR", "HKEY_CLASSES_ROOT")]
        [InlineData("HKCU", "HKEY_CURRENT_USER")]
        [InlineData("HKU", "HKEY_LOCAL_MACHINE")]
        public void OpenRootKeyMapsTheClassStringToItsHive(string strRoot, string expectedName)
        {
            // The using block disposes the opened key once its name has been checked.
            using (RegistryKey regKey = Regedit.OpenRootKey(strRoot))
            {
                Assert.Equal(expectedName, regKey.Name);
            }
        }
    }
}
