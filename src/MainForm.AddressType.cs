/*
 * Moves the server-address choice between the form's radio buttons and SetupRegistry: the Store
 * methods write the checked option and its address, and LoadSpecifiedType reads them back into the
 * controls. The address-list and typed-IP options are stored under the same SpecifiedIP type, so
 * loading tells them apart by whether the saved address appears in addressList.
 */
using System;
using System.Collections;
using System.Net;
using System.Windows.Forms;
using SetupTool;

public partial class MainForm : Form
{
    /// <summary>
    /// Checks run in order and the first checked radio wins; both address-bearing options store
    /// SpecifiedIP, and with no radio checked the type falls back to None.
    /// </summary>
    private void StoreSpecifiedType()
    {
        if (defaultRadio.Checked) { SetupRegistry.SpecifiedAddressType = eSpecifiedType.Default; return; }
        if (wiredRadio.Checked) { SetupRegistry.SpecifiedAddressType = eSpecifiedType.Wired; return; }
        if (wirelessRadio.Checked) { SetupRegistry.SpecifiedAddressType = eSpecifiedType.Wireless; return; }

        if (vpnRadio.Checked) { SetupRegistry.SpecifiedAddressType = eSpecifiedType.VPN; return; }
        if (addressListRadio.Checked) { SetupRegistry.SpecifiedAddressType = eSpecifiedType.SpecifiedIP; return; }
        if (specifiedIpRadio.Checked) { SetupRegistry.SpecifiedAddressType = eSpecifiedType.SpecifiedIP; return; }

        SetupRegistry.SpecifiedAddressType = eSpecifiedType.None;
    }
    private void StoreServerAddress()
    {
        // Reset first so that any other option, an empty text box or a combo with no selection
        // (index -1) leaves the stored address as IPAddress.None.
        SetupRegistry.ServerAddress = IPAddress.None;

        if (addressListRadio.Checked && AddressListComboBox.SelectedIndex >= 0)
            SetupRegistry.SetServerAddress((string)AddressListComboBox.SelectedItem);

        // IPAddress.Parse throws on text that is not an address; the warning is logged and
        // ServerAddress keeps the None set above.
        if (specifiedIpRadio.Checked && !string.IsNullOrEmpty(AddressTextBox.Text))
            try { SetupRegistry.ServerAddress = IPAddress.Parse(AddressTextBox.Text); }
            catch { LogWarning(Prefix + LogText.InvalidAddress + AddressTextBox.Text); }
    }

    public void LoadSpecifiedType()
    {
        defaultRadio.Checked = SetupRegistry.SpecifiedAddressType == eSpecifiedType.Default;
        wiredRadio.Checked = SetupRegistry.SpecifiedAddressType == eSpecifiedType.Wired;
        wirelessRadio.Checked = SetupRegistry.SpecifiedAddressType == eSpecifiedType.Wireless;
        vpnRadio.Checked = SetupRegistry.SpecifiedAddressType == eSpecifiedType.VPN;
        // Both address inputs are cleared here and at most one is filled again below, so any type
        // other than SpecifiedIP leaves them empty.
        addressListRadio.Checked = false;
        AddressListComboBox.SelectedIndex = -1;
        specifiedIpRadio.Checked = false;
        AddressTextBox.Text = "";

        if (SetupRegistry.SpecifiedAddressType == eSpecifiedType.SpecifiedIP)
        {
            bool isListed = false;

            // The saved address is matched as a string against the live list; with no list, or a
            // null one, it goes into the typed-IP box instead.
            if (addressList != null)
            {
                ArrayList items = addressList.Items();
                if (items != null)
                    isListed = items.Contains(SetupRegistry.GetServerAddress());
            }

            if (isListed)
            {
                addressListRadio.Checked = true;
                AddressListComboBox.SelectedItem = SetupRegistry.GetServerAddress();
            }
            else
            {
                specifiedIpRadio.Checked = true;
                AddressTextBox.Text = SetupRegistry.GetServerAddress();
            }
        }

        // Runs after the radios are set so the enabled inputs match what was loaded.
        this.UpdateInputStates();
    }
    private void OnDefaultChanged(object sender, EventArgs e)
    {
        // Logs only when the radio becomes checked, not when it is cleared.
        if (defaultRadio.Checked)
            LogMessage(Prefix + LiteralProvider.b("BaSbE/Z+Z7cnE9zjPYQyrdIs8ZOO/CC9/SvPzyb1NPiF50UkJ3v2s", 17));
    }
    private void OnWiredChanged(object sender, EventArgs e)
    {
        if (wiredRadio.Checked)
            LogMessage(Prefix + LiteralProvider.b("fHl3ME0BRP+arRtwyP2Bj8ijTsE6xZ9PomTau2PPDzAn3J", 11));
    }
    private void OnWirelessChanged(object sender, EventArgs e)
    {
        if (wirelessRadio.Checked)
            LogMessage(Prefix + LiteralProvider.b("dX1cTgAGVcKooNcaw5GFSUQW6EIIlWYZpZ/pm/8Tq5CXzU0MyWWbU", 19));
    }
    private void OnVpnChanged(object sender, EventArgs e)
    {
        if (vpnRadio.Checked)
            LogMessage(Prefix + LiteralProvider.b("D5/YIyH+ZJ9gkAgUvDpTfzh2KZt6jx2LNrde0+i4p69octqrDFObFw", 0));
    }
    private void OnAddressListChanged(object sender, EventArgs e)
    {
        if (addressListRadio.Checked)
            LogMessage(Prefix + LiteralProvider.b("uZytNoVA+39ToHWpRaI9GtpD6bLDRyyf/Z3vUVIzhFL3KQ", 4));

        this.UpdateInputStates();
    }
    private void OnSpecifiedIpChanged(object sender, EventArgs e)
    {
        if (specifiedIpRadio.Checked)
            LogMessage(Prefix + LiteralProvider.b("E6q88Lf5J+8FciwHg7EHvm8TVW9CWGGkuOS+CkCDR+billJVEw==", 15));

        this.UpdateInputStates();
    }

    /// <summary>
    /// Only the input of the checked address option is enabled; every other option disables both.
    /// </summary>
    private void UpdateInputStates()
    {
        AddressListComboBox.Enabled = addressListRadio.Checked;
        AddressTextBox.Enabled = specifiedIpRadio.Checked;
    }
}
