/*
 * Stores string settings as named values under HKEY_CURRENT_USER\Software\RENTAVAN. SaveSetting
 * creates that key when it is missing, while SaveValue, HasSetting and LoadSetting only open it.
 * Each method catches exceptions and writes the message to the console, so failures never reach
 * the caller. LoadSetting checks HasSetting first and returns an empty string for a missing value.
 */
using System;
using System.Data;
using System.Windows.Forms;

public sealed class RegistryHelper
{
    public RegistryHelper()
    {

    }

    public static void SaveSetting(string keyname, string keyvalue)
    {
        try
        {
            Microsoft.Win32.RegistryKey currentUser = Microsoft.Win32.Registry.CurrentUser;
            using (Microsoft.Win32.RegistryKey softwareKey = currentUser.OpenSubKey(
              "Software",
true))
            using (Microsoft.Win32.RegistryKey appKey = softwareKey.CreateSubKey("RENTAVAN"))
            {
                appKey.SetValue(keyname, keyvalue);
            }
        }
        catch (Exception ex)
        {
            Console.WriteLine(ex.Message);
        }

    }


    public static void SaveValue(string keyname, string keyvalue)
    {
        try
        {
            Microsoft.Win32.RegistryKey currentUser = Microsoft.Win32.Registry.CurrentUser;
            // If the key does not exist yet, OpenSubKey gives null and the resulting exception is
            // caught, so nothing is written; SaveSetting creates the key instead.
            using (Microsoft.Win32.RegistryKey appKey = currentUser.OpenSubKey(
              "Software\\RENTAVAN",
true))
            {
                appKey.SetValue(keyname, keyvalue);
            }
        }
        catch (Exception ex)
        {
            Console.WriteLine(ex.Message);

        }

    }

    public static bool HasSetting(string keyname)
    {
        try
        {
            Microsoft.Win32.RegistryKey currentUser = Microsoft.Win32.Registry.CurrentUser;
            string[] values;
            using (Microsoft.Win32.RegistryKey softwareKey = currentUser.OpenSubKey(
              "Software",
true))
            using (Microsoft.Win32.RegistryKey appKey = softwareKey.OpenSubKey("RENTAVAN", true))
            {
                values = appKey.GetValueNames();
            }

            foreach (string value in values)
            {
                // Case-sensitive comparison against each value name; a missing key ends in the
                // catch and returns false.
                if (value == keyname)
                {
                    return true;
                }
            }
            return false;

        }
        catch (Exception ex)
        {

            Console.WriteLine(ex.Message);
            return false;
        }

    }

    public static string LoadSetting(string keyname)
    {
        string ret = string.Empty;
        try
        {
            if (HasSetting(keyname))
            {

                Microsoft.Win32.RegistryKey currentUser = Microsoft.Win32.Registry.CurrentUser;
                using (Microsoft.Win32.RegistryKey appKey = currentUser.OpenSubKey(
       "Software\\RENTAVAN",
       true))
                {
                    // The cast needs a string value; any other stored type throws, and the caught
                    // error leaves the result empty.
                    ret = (string)appKey.GetValue(keyname);
                }
            }
            return ret;

        }
        catch (Exception ex)
        {
            Console.WriteLine(ex.Message);
            return ret;
        }

    }


}
