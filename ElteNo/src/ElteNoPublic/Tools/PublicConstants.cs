namespace ElteNoPublic.Tools
{
    /// <summary>
    /// Names the programs share. A value BLineConfig under the SimStore 2020 development key turns on
    /// the staging, development and sales SimCapture sites.
    /// </summary>
    public static class PublicConstants
    {
        public const string SS20DEVAPI_REGISTRY_PATH = @"HKEY_CURRENT_USER\Software\Zalrevel\SimStore2020DevApi";
        public const string BLINECONFIGREGISTRYVALUE = "BLineConfig";
    }
}
