/*
 * Writes a string encrypted to a file and reads it back decrypted.
 */
namespace ElteNo.PluginSecurity.Services
{
	public interface IPluginProtectedStorageService
	{
		void EncryptDataToFile(string stringData, string filePath);
		string DecryptFileData(string filePath);
	}
}
