/*
 * Writes per-executable DWORD values under the current user's browser FeatureControl registry key
 * to set the embedded browser's emulation, GPU and input behaviour. EnsureRegistryValues opens the
 * FeatureControl key once with write access and passes it to ensureRegistryValue for each feature.
 * ensureRegistryValue opens or creates the feature subkey and writes only when the stored value
 * differs. Exceptions are logged through OutputLog rather than thrown, and the affected call
 * returns false.
 */
using SoaScapeLib;

namespace SoaGui
{
    public static class WinRegistry
    {
        /// sets a required browser feature registry key.
        /// @return true if successful.
        public static bool EnsureRegistryValues(string exeName)
        {
            using Microsoft.Win32.RegistryKey featureControlKey = getFeatureKey(
                "Software\\Microsoft\\Internet Explorer\\Main\\FeatureControl");
            // Null means OpenSubKey found no FeatureControl key or threw; nothing is created at
            // this level, so the caller gets false.
            if (featureControlKey == null)
            {
                return false;
            }
            if (!ensureRegistryValue(featureControlKey,
                    "FEATURE_BROWSER_EMULATION", exeName, 11001 //IE11
                ))
            {
                return false;
            }
            if (!ensureRegistryValue(featureControlKey,
                    "FEATURE_GPU_RENDERING", exeName, 1 // use GPU
                ))
            {
                return false;
            }
            // Its result is ignored, so a failure here still reports true, whereas the two calls
            // above stop and return false.
            ensureRegistryValue(featureControlKey,
                "FEATURE_NINPUT_LEGACYMODE", exeName, 0 // don't use legacy mode (clears 'reload to activate' notice)
            );
            return true;
        }

        private static Microsoft.Win32.RegistryKey getFeatureKey(string regPath)
        {
            Microsoft.Win32.RegistryKey key = null;
            try
            {
                // Opened writable because feature subkeys may need to be created under it.
                key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(
                    regPath, true);
            }
            catch (System.Exception e)
            {
                SoaScapeLib.OutputLog.PROCESS_EXCEPTION(
                    "Registry setting 4 3D graphics", e,
                    false);
                return null;
            }
            return key;
        }

        private static bool setRegistryValue(
            Microsoft.Win32.RegistryKey subKey, string valKey, int val)
        {
            // Values are always written as DWORD, so the kind and value checks below match what
            // was stored.
            subKey.SetValue(valKey, val, Microsoft.Win32.RegistryValueKind.DWord);
            return true;
        }

        /// @brief  sets registry values to what we need it to be.
        /// Continues on errors, but records them.
        /// @return true if it succeeds
        private static bool ensureRegistryValue(
            Microsoft.Win32.RegistryKey featureControlKey,
            string subKeyName, string valKey, int val)
        {
            try
            {
                Microsoft.Win32.RegistryKey subKey
                    = featureControlKey.OpenSubKey(subKeyName, true);
                if (subKey == null)
                {
                    subKey = featureControlKey.CreateSubKey(subKeyName,
                        Microsoft.Win32.RegistryKeyPermissionCheck.ReadWriteSubTree);
                    if (subKey == null)
                    {
                        return false;
                    }
                }
                using Microsoft.Win32.RegistryKey openedSubKey = subKey;

                object objVal = subKey.GetValue(valKey);
                if (objVal == null)
                {
                    return setRegistryValue(subKey, valKey, val);
                }

                // A value of another kind, such as a string "11001", is overwritten instead of
                // being compared.
                if (subKey.GetValueKind(valKey)
                        != Microsoft.Win32.RegistryValueKind.DWord)
                {
                    return setRegistryValue(subKey, valKey, val);
                }

                // The DWORD check above makes the boxed value an int. For example, a stored 10000
                // against a wanted 11001 causes a rewrite.
                int actVal = (int)objVal;
                if (actVal != val)
                {
                    return setRegistryValue(subKey, valKey, val);
                }
                return true;
            }
            catch(System.Exception e)
            {
                SoaScapeLib.OutputLog.PROCESS_EXCEPTION(
                    "Registry setting 4 3D graphics", e, false);
            }
            // Reached only after an exception has been logged.
            return false;
        }
    }
}
