using Microsoft.Win32;

namespace dorbevo.Common
{
    /// <summary>
    /// Checks and settings of the dorbevo modelling tools inside Visual Studio, kept in the
    /// registry beside Visual Studio's own settings.
    /// </summary>
    public static class VisualStudioChecks
    {
        private const string ProductKey = "SOFTWARE\\dorbevo\\modelling tools";

        /// <summary>
        /// True only where the PRO EDITION of the modelling tools is installed on this PC.
        /// </summary>
        public static bool IsProVersion()
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(ProductKey))
            {
                return key != null && "PRO".Equals(key.GetValue("Edition") as string);
            }
        }

        /// <summary>
        /// Switches the modelling tools' toolstrip off in Visual Studio.
        /// </summary>
        public static void Disable()
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(ProductKey))
            {
                key.SetValue("Toolstrip", 0);
            }
        }
    }
}
