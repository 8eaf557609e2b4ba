using System;
using System.Collections;
using System.Net;
using System.Windows.Forms;
using SetupTool;

public partial class MainForm : Form
{
    private void StoreSpecifiedType()
    {
        if (SixthOptionRadio.Checked) { SetupRegistry.SpecifiedAddressType = eSpecifiedType.Default; return; }
        if (FifthOptionRadio.Checked) { SetupRegistry.SpecifiedAddressType = eSpecifiedType.Wired; return; }
        if (FourthOptionRadio.Checked) { SetupRegistry.SpecifiedAddressType = eSpecifiedType.Wireless; return; }

        if (ThirdOptionRadio.Checked) { SetupRegistry.SpecifiedAddressType = eSpecifiedType.VPN; return; }
        if (SecondOptionRadio.Checked) { SetupRegistry.SpecifiedAddressType = eSpecifiedType.SpecifiedIP; return; }
        if (FirstOptionRadio.Checked) { SetupRegistry.SpecifiedAddressType = eSpecifiedType.SpecifiedIP; return; }

        SetupRegistry.SpecifiedAddressType = eSpecifiedType.None;
    }
    private void StoreServerAddress()
    {
        SetupRegistry.ServerAddress = IPAddress.None;

        if (SecondOptionRadio.Checked && TargetComboBox.SelectedIndex >= 0)
            SetupRegistry.SetServerAddress((string)TargetComboBox.SelectedItem);

        if (FirstOptionRadio.Checked && !string.IsNullOrEmpty(AddressTextBox.Text))
            try { SetupRegistry.ServerAddress = IPAddress.Parse(AddressTextBox.Text); }
            catch { LogWarning(Prefix + Label.InvalidAddress + AddressTextBox.Text); }
    }

    public void LoadSpecifiedType()
    {
        SixthOptionRadio.Checked = SetupRegistry.SpecifiedAddressType == eSpecifiedType.Default;
        FifthOptionRadio.Checked = SetupRegistry.SpecifiedAddressType == eSpecifiedType.Wired;
        FourthOptionRadio.Checked = SetupRegistry.SpecifiedAddressType == eSpecifiedType.Wireless;
        ThirdOptionRadio.Checked = SetupRegistry.SpecifiedAddressType == eSpecifiedType.VPN;
        SecondOptionRadio.Checked = false;
        TargetComboBox.SelectedIndex = -1;
        FirstOptionRadio.Checked = false;
        AddressTextBox.Text = "";

        if (SetupRegistry.SpecifiedAddressType == eSpecifiedType.SpecifiedIP)
        {
            bool isListed = false;

            if (dataSource != null)
            {
                ArrayList items = dataSource.b();
                if (items != null)
                    isListed = items.Contains(SetupRegistry.GetServerAddress());
            }

            if (isListed)
            {
                SecondOptionRadio.Checked = true;
                TargetComboBox.SelectedItem = SetupRegistry.GetServerAddress();
            }
            else
            {
                FirstOptionRadio.Checked = true;
                AddressTextBox.Text = SetupRegistry.GetServerAddress();
            }
        }

        this.UpdateInputStates();
    }
    private void OnSixthOptionChanged(object A_0, EventArgs A_1)
    {
        if (SixthOptionRadio.Checked)
            LogMessage(Prefix + LiteralProvider.b("BaSbE/Z+Z7cnE9zjPYQyrdIs8ZOO/CC9/SvPzyb1NPiF50UkJ3v2s", 17));
    }
    private void ConnectionSettings(object A_0, EventArgs A_1)
    {
        if (FifthOptionRadio.Checked)
            LogMessage(Prefix + LiteralProvider.b("fHl3ME0BRP+arRtwyP2Bj8ijTsE6xZ9PomTau2PPDzAn3J", 11));
    }
    private void OnFourthOptionChanged(object A_0, EventArgs A_1)
    {
        if (FourthOptionRadio.Checked)
            LogMessage(Prefix + LiteralProvider.b("dX1cTgAGVcKooNcaw5GFSUQW6EIIlWYZpZ/pm/8Tq5CXzU0MyWWbU", 19));
    }
    private void OnThirdOptionChanged(object A_0, EventArgs A_1)
    {
        if (ThirdOptionRadio.Checked)
            LogMessage(Prefix + LiteralProvider.b("D5/YIyH+ZJ9gkAgUvDpTfzh2KZt6jx2LNrde0+i4p69octqrDFObFw", 0));
    }
    private void OnSecondOptionChanged(object A_0, EventArgs A_1)
    {
        if (SecondOptionRadio.Checked)
            LogMessage(Prefix + LiteralProvider.b("uZytNoVA+39ToHWpRaI9GtpD6bLDRyyf/Z3vUVIzhFL3KQ", 4));

        this.UpdateInputStates();
    }
    private void OnFirstOptionChanged(object A_0, EventArgs A_1)
    {
        if (FirstOptionRadio.Checked)
            LogMessage(Prefix + LiteralProvider.b("E6q88Lf5J+8FciwHg7EHvm8TVW9CWGGkuOS+CkCDR+billJVEw==", 15));

        this.UpdateInputStates();
    }

    private void UpdateInputStates()
    {
        TargetComboBox.Enabled = SecondOptionRadio.Checked;
        AddressTextBox.Enabled = FirstOptionRadio.Checked;
    }
}
