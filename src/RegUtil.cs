/*
 * Reads and writes single named values under a registry key given as a full path including the
 * hive, through the static Registry.GetValue and SetValue calls. Booleans are stored as a DWORD of
 * 1 or 0, and every read falls back to the caller's default.
 */
using System;

namespace OnsenV4
{
    /// <summary>
    /// レジストリ参照用クラス
    /// </summary>
    public static class RegUtil
    {
        // 参照
        public static string ReadKey_String(string strRegKey, string strKeyName, string strDefault)
        {
            Object value = Microsoft.Win32.Registry.GetValue(strRegKey, strKeyName, strDefault);
            // GetValue returns null when the key itself does not exist, and returns the passed
            // default when only the value name is missing, so both cases end in strDefault.
            if (value != null)
            {
                return (string)value;
            }
            return strDefault;
        }

        // 参照
        public static bool ReadKey_Bool(string strRegKey, string strKeyName, bool bDefault)
        {
            Object value = Microsoft.Win32.Registry.GetValue(strRegKey, strKeyName, bDefault ? 1 : 0);
            if (value != null)
            {
                // Any nonzero DWORD reads as true; for example, 2 gives true.
                return ((int)value != 0);
            }
            return bDefault;
        }

        // 参照
        public static int ReadKey_Int32(string strRegKey, string strKeyName, int nDefault)
        {
            Object value = Microsoft.Win32.Registry.GetValue(strRegKey, strKeyName, nDefault);
            if (value != null)
            {
                return (int)value;
            }
            return nDefault;
        }

        // 記録
        public static void WriteKey_String(string strRegKey, string strKeyName, string strValue)
        {
            // SetValue creates the key, along with any missing parent keys, when it does not yet
            // exist.
            Microsoft.Win32.Registry.SetValue(strRegKey, strKeyName, strValue, Microsoft.Win32.RegistryValueKind.String);
        }

        // 記録
        public static void WriteKey_Bool(string strRegKey, string strKeyName, bool bValue)
        {
            Microsoft.Win32.Registry.SetValue(strRegKey, strKeyName, bValue ? 1 : 0, Microsoft.Win32.RegistryValueKind.DWord);
        }

        // 記録
        public static void WriteKey_Int32(string strRegKey, string strKeyName, int nValue)
        {
            Microsoft.Win32.Registry.SetValue(strRegKey, strKeyName, nValue, Microsoft.Win32.RegistryValueKind.DWord);
        }
    }

}
