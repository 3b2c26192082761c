using System;

namespace ElteNo.PluginSecurity.Exceptions
{
    /// <summary>
    /// Exception to indicate any failure within protected storage
    /// </summary>
    public class PluginProtectedStorageException:Exception
    {
        /// <inheritdoc/>
        public PluginProtectedStorageException()
        {
        }

        /// <inheritdoc/>
        public PluginProtectedStorageException(string message)
            : base(message)
        {
        }

        /// <inheritdoc/>
        public PluginProtectedStorageException(string message, Exception inner)
            : base(message, inner)
        {
        }
    }
}
