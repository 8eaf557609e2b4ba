/*
 * Defines the stored address types and gathers this machine's IPv4 addresses for a drop-down.
 * AddressList.Refresh rebuilds the list, and AddressListView.Show replaces a ComboBox's items with
 * a given list.
 */
using System.Collections;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Windows.Forms;

namespace SetupTool
{
	public enum eSpecifiedType
	{
		/// <summary>
		/// None comes first, so it is the enum's default value, 0.
		/// </summary>
		None,

		SpecifiedIP,

		Wireless,
		Wired,
		VPN,
		Default
	}
}

namespace SetupTool
{
	/// <summary>
	/// The IPv4 addresses of this machine, offered for a specified address.
	/// </summary>
	public class AddressList
	{
		private readonly ArrayList addresses = new ArrayList();

		public void Refresh()
		{
			addresses.Clear();
			// Each refresh starts empty and keeps only IPv4 unicast addresses, as strings, in the
			// order first met; an address found on several interfaces is added once.
			foreach (NetworkInterface networkInterface in NetworkInterface.GetAllNetworkInterfaces())
			{
				foreach (UnicastIPAddressInformation information in networkInterface.GetIPProperties().UnicastAddresses)
				{
					string address = information.Address.ToString();
					if (information.Address.AddressFamily == AddressFamily.InterNetwork && !addresses.Contains(address))
					{
						addresses.Add(address);
					}
				}
			}
		}

		public ArrayList GetCopy()
		{
			return new ArrayList(addresses);
		}

		/// <summary>
		/// Returns the stored list itself, unlike GetCopy, so a caller's changes alter it.
		/// </summary>
		public ArrayList Items()
		{
			return addresses;
		}
	}

	/// <summary>
	/// Shows the address list in a drop-down list.
	/// </summary>
	public class AddressListView
	{
		private readonly ComboBox target;

		public AddressListView(ComboBox target)
		{
			this.target = target;
		}

		public void Show(ArrayList items)
		{
			target.Items.Clear();
			target.Items.AddRange(items.ToArray());
		}
	}
}
