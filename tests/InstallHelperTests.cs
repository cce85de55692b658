/*
 * Runs an install helper's Install and Uninstall against a temporary Visual Studio folder.
 * MakeInstallDir walks up from the test's base directory to the solution root, copies devenv.com
 * from its stubs folder into a new temp folder and records that folder as InstallDir under
 * LocalMachine. Each test then checks setup.log in that folder for the setup command.
 */
using System.Collections;
using System.IO;
using InstallHelper;
using Microsoft.Win32;
using Xunit;

namespace dorbevo.Modelling.Tests
{
    public class InstallHelperTests
    {
        // A Visual Studio folder with the devenv.com stand-in, named in the registry as InstallDir.
        static string MakeInstallDir()
        {
            string root = System.AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(root, "dorbevo.Modelling.sln"))) root = Path.GetDirectoryName(root);
            // The trailing separator lets callers append file names by plain concatenation.
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(dir);
            File.Copy(Path.Combine(root, "stubs", "devenv", "devenv.com"), dir + "devenv.com");
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey("SOFTWARE\\Microsoft\\VisualStudio\\9.0"))
                key.SetValue("InstallDir", dir);
            return dir;
        }

        [Fact]
        public void InstallRunsDevenvSetup()
        {
            string dir = MakeInstallDir();
            new InstallHelperClass().Install(new Hashtable());
            Assert.Contains("devenv.com /setup", File.ReadAllText(dir + "setup.log"));
        }

        [Fact]
        public void UninstallRemovesTemplatesRunsSetupAndDisablesToolstrip()
        {
            string dir = MakeInstallDir();
            foreach (string folder in new[] { "dorbevo T4 Editor", "dorbevo modeling tools" })
            {
                Directory.CreateDirectory(Path.Combine(dir, "ItemTemplates", folder));
                File.WriteAllText(Path.Combine(dir, "ItemTemplates", folder, "Item.zip"), "");
            }
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey("SOFTWARE\\dorbevo\\modelling tools"))
                key.DeleteValue("Toolstrip", false);
            new InstallHelperClass().Uninstall(new Hashtable());
            Assert.Empty(Directory.GetDirectories(Path.Combine(dir, "ItemTemplates")));
            Assert.Contains("devenv.com /setup", File.ReadAllText(dir + "setup.log"));
            // The expected 0 is compared as an object, so only a boxed int 0 passes, which is how
            // a DWORD reads back; a string "0" fails.
            Assert.Equal(0, Registry.CurrentUser.OpenSubKey("SOFTWARE\\dorbevo\\modelling tools").GetValue("Toolstrip"));
        }
    }
}
