/*
 * Server sets SELVINIX_LICENSE_SERVER to a local URL and starts LicenceServer on the same port,
 * 18765; AutoWeldTests.Start wraps each run in it. One test checks that autoweld posts to
 * /server/check_license/, prints the inactive-licence message and turns LicenseVerify off. The
 * other test checks that IniFile reads give an empty string for a missing file, section or key,
 * that a second write to a key replaces its value, and that writing never creates a missing
 * folder.
 */
using System;
using System.IO;
using System.Net;
using SelviNix.EvdaRo.DrawWeldPlugins.Utilities;
using Xunit;

namespace SelviNix.Tests
{
    public class LicenceTests
    {
        /// <summary>The licence server stand-in, on a port of the tests that SELVINIX_LICENSE_SERVER names.</summary>
        internal static HttpListener Server()
        {
            // The variable is set for the whole process before the listener starts, and both use
            // port 18765.
            Environment.SetEnvironmentVariable("SELVINIX_LICENSE_SERVER", "http://127.0.0.1:18765/");
            return LicenceServer.Start(18765);
        }

        [Fact]
        public void TheLicenceServerStandInRefusesTheCheck()
        {
            using (TestModel model = new TestModel())
            {
                x_AutoWeldParams.LicenseVerify = true;
                AutoWeldTests.Start("autoweld");
                // The refused check switches LicenseVerify back to false.
                Assert.False(x_AutoWeldParams.LicenseVerify);
                Assert.Contains("POST /server/check_license/", model.Printed);
                // Trailing whitespace is trimmed off the message before searching the log.
                Assert.Contains(MessageComm.Лицензия_не_активна_программа_запущена_в_ограниченом_режиме.Get().TrimEnd(), model.Printed);
            }
        }

        [Fact]
        public void IniFileGivesNothingForAMissingFileSectionOrKeyAndWritesOnlyIntoAnExistingFolder()
        {
            // A GUID-named temp folder keeps runs apart, and it is deleted recursively in finally.
            string folder = Path.Combine(Path.GetTempPath(), "selvinix-ini-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                IniFile ini = new IniFile(Path.Combine(folder, "settings.ini"));
                Assert.Equal("", ini.IniReadValue("Main", "lic_num"));
                ini.IniWriteValue("Main", "lic_num", "42");
                ini.IniWriteValue("Proxy", "use_proxy", "true");
                ini.IniWriteValue("Main", "auto_update", "True");
                ini.IniWriteValue("Main", "lic_num", "43");
                Assert.Equal("43", ini.IniReadValue("Main", "lic_num"));
                Assert.Equal("True", ini.IniReadValue("Main", "auto_update"));
                // Keys belong to their section: use_proxy was written under Proxy, so reading it
                // under Main gives an empty string.
                Assert.Equal("", ini.IniReadValue("Main", "use_proxy"));
                Assert.Equal("", ini.IniReadValue("Other", "lic_num"));

                IniFile missing = new IniFile(Path.Combine(folder, "none", "settings.ini"));
                missing.IniWriteValue("Main", "lic_num", "42");
                // Writing into a folder that does not exist leaves the folder uncreated, and
                // reading back gives an empty string.
                Assert.False(Directory.Exists(Path.Combine(folder, "none")));
                Assert.Equal("", missing.IniReadValue("Main", "lic_num"));
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }
    }
}
