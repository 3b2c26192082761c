using Microsoft.Win32;

namespace ElteNoPublic.Tools
{
    /// <summary>
    /// Reads values from the registry by full key path ("HKEY_CURRENT_USER\...").
    /// </summary>
    public static class RegistryAccessor
    {
        /// <summary>The value, or defaultValue when the key or the value does not exist.</summary>
        public static object GetValue(string keyPath, string valueName, object defaultValue)
        {
            return Registry.GetValue(keyPath, valueName, defaultValue) ?? defaultValue;
        }
    }
}
