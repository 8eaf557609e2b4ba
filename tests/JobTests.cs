using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using SetupTool;
using Xunit;

/// <summary>
/// One test a job, through the form as the program builds it.
/// </summary>
public class JobTests : FormTest
{
    [Fact]
    public void StartKeepsOnlyTheVersionPage()
    {
        Assert.Equal(new[] { "versionPage" }, Pages.Cast<TabPage>().Select(p => p.Name));
    }

    [Fact]
    public void ModuleVersionChoosesThePages()
    {
        Find<RadioButton>("radioLm125").Checked = true;
        Assert.Equal(new[] { "versionPage", "networkClassPage", "optionsPage", "addressPage" }, Pages.Cast<TabPage>().Select(p => p.Name));
        Assert.False(Find<RadioButton>("vpnRadio").Enabled);
        Assert.False(Find<RadioButton>("wirelessRadio").Enabled);
        Assert.False(Find<RadioButton>("wiredRadio").Enabled);

        Find<RadioButton>("radioLm142").Checked = true;
        Assert.Contains(Find<TabPage>("cacheModePage"), Pages.Cast<TabPage>());
        Assert.DoesNotContain(Find<TabPage>("addressPage"), Pages.Cast<TabPage>());
        Assert.True(Find<RadioButton>("wiredRadio").Enabled);
    }

    [Fact]
    public void ExpandedCacheModeAddsTheGridPage()
    {
        Find<RadioButton>("radioLm142").Checked = true;
        Find<RadioButton>("expandedRadio").Checked = true;
        Assert.Contains(Find<TabPage>("gridPage"), Pages.Cast<TabPage>());

        Find<RadioButton>("localhostRadio").Checked = true;
        Assert.DoesNotContain(Find<TabPage>("gridPage"), Pages.Cast<TabPage>());
    }

    [Fact]
    public void AddressTypeEnablesItsInputAndRefreshFillsTheList()
    {
        ComboBox list = Find<ComboBox>("AddressListComboBox");
        TextBox text = Find<TextBox>("AddressTextBox");
        Find<RadioButton>("addressListRadio").Checked = true;
        Assert.True(list.Enabled);
        Assert.False(text.Enabled);
        Find<RadioButton>("specifiedIpRadio").Checked = true;
        Assert.False(list.Enabled);
        Assert.True(text.Enabled);

        Assert.Contains("127.0.0.1", list.Items.Cast<string>());
        list.Items.Clear();
        ClickMenu("refreshMenuItem");
        Assert.Contains("127.0.0.1", list.Items.Cast<string>());
    }

    [Fact]
    public void NetworkClassChangesTheNetworkAddress()
    {
        using (RegistryKey primary = Registry.LocalMachine.CreateSubKey(RegistryPath("PrimaryKeyPath")))
        using (RegistryKey fallback = Registry.LocalMachine.CreateSubKey(RegistryPath("FallbackKeyPath")))
        {
            primary.SetValue("", "SpecifiedIP");
            fallback.SetValue("", "10.1.2.3");
        }
        System.Windows.Forms.Label network = Find<System.Windows.Forms.Label>("firstAddressLabel");
        Assert.Equal("10", network.Text);

        Find<NumericUpDown>("classSelector").Value = 12;
        Assert.Equal("1012", network.Text);
    }

    [Theory]
    [InlineData("24", "192.168.1.77", "192.168.1.0", "192.168.1.255")]
    [InlineData("8", "10.20.30.40", "10.0.0.0", "10.255.255.255")]
    [InlineData("32", "10.20.30.40", "10.20.30.40", "10.20.30.40")]
    public void GridRowGetsItsNetworkAndBroadcastAddresses(string prefix, string address, string network, string broadcast)
    {
        DataGridView grid = ShowGrid();
        grid.Rows[0].Cells[2].Value = prefix;
        Type(grid, 0, 1, address);
        Assert.Equal(network, grid.Rows[0].Cells[3].Value);
        Assert.Equal(broadcast, grid.Rows[0].Cells[4].Value);
    }

    [Fact]
    public void GridMarksABadNameAndAnIncompleteAddress()
    {
        DataGridView grid = ShowGrid();
        Assert.Equal("Bad character in entry fields", Type(grid, 0, 0, "a<b").ErrorText);
        Assert.Equal("IP address is incomplete", Type(grid, 0, 1, "192.168.1").ErrorText);
    }

    [Fact]
    public void OkSavesTheChoiceAndCloses()
    {
        Find<RadioButton>("radioLm127").Checked = true;
        Find<RadioButton>("wiredRadio").Checked = true;
        Find<NumericUpDown>("classSelector").Value = 12;
        Form.Show();
        Find<Button>("okButton").PerformClick();

        Assert.Equal(eLMVersion.LM127, SetupRegistry.LmVersion);
        Assert.Equal(eSpecifiedType.Wired, SetupRegistry.SpecifiedAddressType);
        Assert.Equal(eNetworkClass.C, SetupRegistry.NetworkClass);
        using (RegistryKey saved = Registry.LocalMachine.OpenSubKey(RegistryPath("PrimaryKeyPath")))
        {
            Assert.NotNull(saved);
        }
        Assert.Equal(DialogResult.OK, Form.DialogResult);
        Assert.True(Form.IsDisposed);
    }

    [Fact]
    public void CancelClosesWithoutAsking()
    {
        Form.Show();
        Find<Button>("cancelButton").PerformClick();
        Assert.Equal(DialogResult.Cancel, Form.DialogResult);
        Assert.True(Form.IsDisposed);
    }

    [Fact]
    public void LogFileReceivesTheSessionUntilTheFormCloses()
    {
        Form.Show();
        Find<RadioButton>("wiredRadio").Checked = true;
        Find<Button>("cancelButton").PerformClick();
        string log = Directory.GetFiles(Path.Combine(TempFolder, LogText.LogFolderName)).Single();
        string written = File.ReadAllText(log);
        Assert.Contains("fHl3ME0BRP+arRtwyP2Bj8ijTsE6xZ9PomTau2PPDzAn3J", written);
        string[] lines = File.ReadAllLines(log);
        int header = Array.FindIndex(lines, line => line.EndsWith(" " + LogText.LogFileHeader));
        Assert.InRange(header, 0, Array.FindLastIndex(lines, line => line.Contains("fHl3ME0BRP+arRtwyP2Bj8ijTsE6xZ9PomTau2PPDzAn3J")) - 1);

        using (MainForm next = new MainForm())
        {
            ((RadioButton)typeof(MainForm).GetField("wiredRadio", Hidden).GetValue(next)).Checked = true;
        }
        Assert.Equal(written, File.ReadAllText(log));
    }

    [Fact]
    public void RegisterToolFolderWritesTheFolder()
    {
        ClickMenu("registerMenuItem");
        using (RegistryKey key = ToolFolderKey())
        {
            Assert.Equal(Path.GetDirectoryName(Application.ExecutablePath), key.GetValue(""));
        }
    }
}
