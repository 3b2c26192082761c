/*
 * Actions a plugin can carry, from activation to removal, plus None.
 */
namespace ElteNo.PluginSecurity
{
	public enum PluginActionTypeEnum
	{
		Activate,
		AskMeLater,
		DontActivate,
		Remove,
		None
	}
}
