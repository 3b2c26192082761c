// Stands in for simmanager_lib's Registry (outside library): the SimManager sign-in details the
// user chose to remember, kept under HKEY_CURRENT_USER\Software\Zalrevel Medical\SimManager.
namespace simmanager_lib
{
    public static class Registry
    {
        private const string KeyName = @"Software\Zalrevel Medical\SimManager";

        public static string Username { get => Read(nameof(Username)); set => Write(nameof(Username), value); }
        public static string Password { get => Read(nameof(Password)); set => Write(nameof(Password), value); }
        public static string Institution { get => Read(nameof(Institution)); set => Write(nameof(Institution), value); }
        public static string Organization { get => Read(nameof(Organization)); set => Write(nameof(Organization), value); }

        private static string Read(string name)
        {
            using (var key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(KeyName))
            {
                return key?.GetValue(name) as string ?? "";
            }
        }

        private static void Write(string name, string value)
        {
            using (var key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(KeyName))
            {
                key.SetValue(name, value ?? "");
            }
        }
    }
}
