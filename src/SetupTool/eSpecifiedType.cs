using System.Net.NetworkInformation;

namespace SetupTool
{
	public enum eSpecifiedType
	{
		None,

		SpecifiedIP,

		Wireless,
		Wired,
		VPN,
		Default
	}
}
