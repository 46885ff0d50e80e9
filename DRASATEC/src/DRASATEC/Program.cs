/*
 * Starts the Windows Forms application only when the machine's .NET Framework 4 registry entry
 * reports release 4.8 or later. Main calls CheckEnvironment, which reads the Release value. If the
 * check fails, CheckEnvironment reports an error naming the installed version, taken from
 * CheckForNetVersion, and returns false.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;

namespace DRASATEC
{
    static class Program
    {
        /// <summary>
        /// Главная точка входа для приложения.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // When the check fails, the form is never created and control falls straight to
            // Application.Exit.
            if(CheckEnvironment())
                Application.Run(new fmFake());
            Application.Exit();
        }

        /// <summary>
        /// Проверяем версию
        /// </summary>
        /// <returns></returns>
        public static bool CheckEnvironment()
        {
            int releaseKey;
            // Reads the 32-bit registry view of the local machine hive; a missing subkey makes
            // ndpKey null, which the null-conditional below sends to the error branch.
            using (var ndpKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32)
                .OpenSubKey("SOFTWARE\\Microsoft\\NET Framework Setup\\NDP\\v4\\Full\\"))
            {
                // Matches only when the Release value exists and is stored as an int; a value of
                // any other type is handled like a missing key.
                if (ndpKey?.GetValue("Release") is int e)
                {
                    releaseKey = e;
                }
                else
                {
                    Application.OnThreadException(new Exception(".NET Framework Version 4.5 или выше не обнаружены на вашем устройстве"));
                    return false;
                }

                // Uses the same threshold as the first test in CheckForNetVersion, so a key that
                // fails here never maps to "4.8 or later" in the message.
                if (releaseKey >= 528040)
                    return true;
                Application.OnThreadException(
                    new Exception("Версия вашей среды  .NET Framework Runtime : " +
                                  CheckForNetVersion(releaseKey) + " а для корректной работы необходима версия 4.8 или выше "));
                return false;
            }
        }

        /// <summary>
        /// Tests thresholds from highest to lowest and returns the first match; for example, 461900
        /// fails the 528040 test, passes 461808 and yields "4.7.2".
        /// </summary>
        private static string CheckForNetVersion(int releaseKey)
        {
            if (releaseKey >= 528040)
                return "4.8 or later";
            if (releaseKey >= 461808)
                return "4.7.2";
            if (releaseKey >= 461308)
                return "4.7.1";
            if (releaseKey >= 460798)
                return "4.7";
            if (releaseKey >= 394802)
                return "4.6.2";
            if (releaseKey >= 394254)
                return "4.6.1";
            if (releaseKey >= 393295)
                return "4.6";
            if (releaseKey >= 379893)
                return "4.5.2";
            if (releaseKey >= 378675)
                return "4.5.1";
            if (releaseKey >= 378389)
                return "4.5";
            // This line should never execute. A non-null release key should mean 
            // that 4.5 or later is installed.
            return "No 4.5 or later version detected";
        }
    }
}
