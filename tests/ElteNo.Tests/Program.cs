namespace ElteNo.Tests
{
    /// <summary>
    /// The test assembly is built as a program so that it can stand as the process's entry
    /// assembly (SessionManager asks it whether it runs in the patient monitor); it does nothing.
    /// </summary>
    internal static class Program
    {
        private static void Main()
        {
        }
    }
}
