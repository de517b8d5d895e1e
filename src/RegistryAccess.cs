/*
 * Reads and writes string values under the current user's Software\Brightmoor\GFP registry key.
 * The getter only opens keys that already exist and returns the caller's default when the company
 * key, application key or value is absent. The setter creates the company and application keys
 * when needed before writing. Both use the same path built from the constants below, so a value
 * the setter writes is found by the getter under the same name.
 */
using Microsoft.Win32;

namespace PainterBeta
{
    public class RegistryAccess
    {
        private const string SOFTWARE_KEY = "Software";
        private const string COMPANY_NAME = "Brightmoor";
        private const string APPLICATION_NAME = "GFP";

        public static string GetStringRegistryValue(string key, string defaultValue)
        {
            // OpenSubKey on Software returns null if it cannot be opened, and the OpenSubKey on
            // it would then throw NullReferenceException.
            using (RegistryKey softwareKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(SOFTWARE_KEY, false))
            using (RegistryKey companyKey = softwareKey.OpenSubKey(COMPANY_NAME, false))
            if (companyKey != null)
            {
                using (RegistryKey applicationKey = companyKey.OpenSubKey(APPLICATION_NAME, true))
                if (applicationKey != null)
                {
                    // The value is found by scanning the names with exact, case-sensitive
                    // equality, so a stored "Color" asked for as "color" yields defaultValue.
                    foreach (string valueKey in applicationKey.GetValueNames())
                    {
                        if (valueKey == key)
                        {
                            // The cast throws InvalidCastException if the stored value is not a
                            // string, for example a DWORD read back as an int.
                            return (string)applicationKey.GetValue(key);
                        }
                    }
                }
            }
            
            return defaultValue;
        }

        public static void SetStringRegistryValue(string key,string stringValue)
        {
            using (RegistryKey swKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(SOFTWARE_KEY, true))
            using (RegistryKey companyKey = swKey.CreateSubKey(COMPANY_NAME))
            if (companyKey != null)
            {
                // CreateSubKey opens the key if it exists or creates it, and returns it writable
                // so SetValue can replace any existing value of that name.
                using (RegistryKey appKey = companyKey.CreateSubKey(APPLICATION_NAME))
                if (appKey != null)
                {
                    appKey.SetValue(key, stringValue);
                }
            }
        }
    }
}
