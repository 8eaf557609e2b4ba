/*
 * Builds and drives the setup form: the constructor reads command-line switches, loads
 * configuration through SetupRegistry for the chosen version, snapshots the cache mode, address
 * type, server address and network class, then prepares tabs, grid and system info from that
 * state. Closing goes through ConfirmClose, which lets an accepted or cancelled form close at once
 * and otherwise asks the user, keeping the form open and moving to the relevant tab when
 * validation fails. Menu handlers delegate to helpers, and RegisterStartupPath stores the
 * executable's folder under the tool's registry key only when it is not already stored there.
 */
using System;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

using Microsoft.Win32;

public partial class MainForm : Form
{
    /// <summary>
    /// Paired with DateTimeFormatInfo.InvariantInfo in OnBuildTimeClick, so the shown time has the
    /// same shape under every culture.
    /// </summary>
    private static readonly string TimestampFormat = "yyyy-MM-dd HH:mm:ss";
    /// <summary>
    /// Relative to HKEY_LOCAL_MACHINE; RegisterStartupPath both reads and writes this key.
    /// </summary>
    private static readonly string ToolFolderKeyPath = @"SOFTWARE\SetupTool";
    private static readonly string Prefix = "    ";
    private static readonly char[] invalidChars = { '<', '>', '&', '"', '\'' };
    private const string EmptyDocument = "<?xml version=\"1.0\" encoding=\"utf-8\"?><SetupTool />";
    /// <summary>
    /// Static, so it is shared by every MainForm; ReleaseResources clears it right after closing
    /// FileLogger.
    /// </summary>
    private static bool isLogOpen;
    private static LogEventHandler logHandlers;

    /// <summary>
    /// When either this or isCancelled is set, ConfirmClose returns without prompting;
    /// AcceptAndClose sets it only after ValidateInput succeeds.
    /// </summary>
    private bool isAccepted;
    private bool isCancelled;
    private bool hasPendingEdit;
    private bool isIpFieldsEnabled;
    /// <summary>
    /// Reset by ParseArguments and then passed to SetupRegistry.LoadConfiguration, so it must be
    /// filled before configuration loads.
    /// </summary>
    private string versionArgument;
    private string savedCacheMode;
    /// <summary>
    /// These saved values are snapshots read once, just after LoadConfiguration in the constructor.
    /// </summary>
    private string savedSpecifiedAddressType;
    private string savedServerAddress;
    private string savedNetworkClass;
    private string logFolder = "";
    private string applicationName;
    private string osDescription;
    private string osVersion;
    private SetupTool.AddressList addressList = new SetupTool.AddressList();
    private SetupTool.AddressListView addressListView;
    private System.Collections.ArrayList listedAddresses;

    public MainForm()
    {
        // Runs FileLogger's static constructor now, before ParseArguments starts logging each
        // argument.
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(FileLogger).TypeHandle);
        InitializeComponent();
        BindCacheModeEvents();
        BindVersionEvents();
        InitializeToolTips();
        // Must precede LoadConfiguration, because parsing is what fills versionArgument.
        ParseArguments(Environment.GetCommandLineArgs());
        SetupRegistry.LoadConfiguration(versionArgument);
        savedCacheMode = SetupRegistry.GetCacheMode();
        savedSpecifiedAddressType = SetupRegistry.GetSpecifiedAddressType();
        savedServerAddress = SetupRegistry.GetServerAddress();
        savedNetworkClass = SetupRegistry.GetNetworkClass();
        LocalizeRadioButtons();
        RefreshVersionSelection();
        ApplyTabState();
        // A version fixed by SetupRegistry locks the version options so the user cannot switch
        // away from it.
        if (SetupRegistry.IsVersionGiven)
        {
            DisableVersionOptions();
        }
        InitializeForm();
        LoadSpecifiedType();
        LoadGridData();
        LoadSystemInfo();
    }

    /// <summary>
    /// False means the user has checked none of the six address options.
    /// </summary>
    private bool IsOptionSelected()
    {
        return specifiedIpRadio.Checked || addressListRadio.Checked || vpnRadio.Checked ||
            wirelessRadio.Checked || wiredRadio.Checked || defaultRadio.Checked;
    }

    private string GetExportFolder()
    {
        // The export folder is a SetupTool subfolder of the common documents folder that
        // PathResolver resolves; GetExportFilePath places Addresses.xml inside it.
        return Path.Combine(PathResolver.ResolveFolder(PathResolver.FolderKind.CommonDocuments), "SetupTool");
    }

    private string GetExportFilePath()
    {
        return Path.Combine(GetExportFolder(), "Addresses.xml");
    }

    private void ConfirmClose (object sender, FormClosingEventArgs e)
    {
        if (isAccepted || isCancelled)
        {
            return;
        }

        // No closes without validating, Cancel keeps the form open, and Yes closes only when
        // ValidateInput passes; any other result returns with e.Cancel unchanged.
        DialogResult result = MessageBox.Show("", "", MessageBoxButtons.YesNoCancel);
        if (result == DialogResult.No)
        {
            e.Cancel = false;
            return;
        }

        if (result == DialogResult.Cancel)
        {
            e.Cancel = true;
            LogMessage("");
            return;
        }

        if (result != DialogResult.Yes)
        {
            return;
        }

        if (this.ValidateInput())
        {
            e.Cancel = false;
            return;
        }

        // Validation failed, so the form stays open and the tab holding the input to correct is
        // brought forward.
        e.Cancel = true;
        if (this.IsLm142Selected())
        {
            // GetTabIndex yielding -1 is treated as the tab not being present, in which case the
            // selection is left as it is.
            int index = this.GetTabIndex(gridPage, -1);
            if (index != -1)
            {
                mainTabs.SelectedIndex = index;
            }
        }
        else if (this.IsLm130OrEarlierSelected())
        {
            if (this.GetTabIndex(addressPage, -1) != -1)
            {
                mainTabs.SelectedTab = addressPage;
            }
        }
    }

    public bool ParseArguments (string[] args)
    {
        versionArgument = "";
        // Returns false only for a null or empty array; unknown arguments are logged but still
        // yield true.
        if (args == null || args.Length < 1)
        {
            LogWarning("");
            return false;
        }

        // Starts at 1 because element 0 of Environment.GetCommandLineArgs is the program itself.
        for (int index = 1; index < args.Length; index++)
        {
            string argument = args[index].Trim();
            LogMessage("" + argument + "");
            // Only parts[0] and parts[1] are used, so for "a=b=c" the value is "b" and the rest is
            // dropped.
            string[] parts = argument.Split(new char[]{'='}, StringSplitOptions.None);
            string name = parts.Length > 1 ? parts[0] + "" : parts[0];
            string value = parts.Length > 1 ? parts[1] : "";
            value = StripQuotes(value);
            bool handled = false;
            if (string.Compare(name, "", true) == 0)
            {
                if (string.Compare(value, "", true) == 0)
                {
                    value = "";
                }

                versionArgument = value;
                handled = true;
            }
            else if (string.Compare(name, CommandLine.SilentSwitch, true) == 0)
            {
                handled = true;
            }

            // Unrecognised arguments produce a warning containing the untrimmed original text.
            if (!handled)
            {
                LogWarning("" + args[index] + "");
            }
        }

        return true;
    }

    private static string StripQuotes (string value)
    {
        // Null and empty values are returned as they are.
        if (string.IsNullOrEmpty(value))
        {
            return value;
        }

        if (value.Contains(LiteralProvider.b("", 12)))
        {
            // Replace removes every occurrence, not just leading or trailing ones.
            value = value.Replace(LiteralProvider.b("", 12), "");
        }

        return value;
    }

    private void RefreshAll (object sender, EventArgs e)
    {
        // Addresses are reloaded before ShowAddresses so the display reflects the fresh list.
        this.LoadAddresses();
        this.ShowAddresses();
        this.LoadSpecifiedType();
    }

    private void ReleaseResources (object sender, EventArgs e)
    {
        FileLogger.Close();
        isLogOpen = false;
    }

    private void OnFormLoad (object sender, EventArgs e)
    {
        ResolveLogFolder();
    }

    private void OnChooseLogFolderClick (object sender, EventArgs e)
    {
        ChooseLogFolder();
    }

    /// <summary>
    /// Logs first, then validates; on failure the form stays open with isAccepted still false, so a
    /// later close still prompts.
    /// </summary>
    private void AcceptAndClose (object sender, EventArgs e)
    {
        LogStartupMessage();
        LogMessage("");
        if (!this.ValidateInput())
        {
            return;
        }

        // Set before Close so ConfirmClose lets the form close without asking again.
        isAccepted = true;
        this.DialogResult = DialogResult.OK;
        this.Close();
    }

    private void OnBuildTimeClick (object sender, EventArgs e)
    {
        // Repaints the form before the modal box appears; the empty catch means any failure
        // building the text shows nothing.
        this.Update();
        try
        {
            MessageBox.Show("" + GetBuildTimeText() + "" + DateTime.Now.ToString(TimestampFormat, DateTimeFormatInfo.InvariantInfo), "", MessageBoxButtons.OK);
        }
        catch { }
    }

    private void OnAboutClick (object sender, EventArgs e)
    {
        ShowAboutMessage();
    }

    private void OnVersionInformationClick (object sender, EventArgs e)
    {
        ShowVersionInformation();
    }

    private void OnBuildReportClick (object sender, EventArgs e)
    {
        BuildReport();
    }

    private void OnSummaryClick (object sender, EventArgs e)
    {
        ShowSummary();
    }

    private void OnInformationClick (object sender, EventArgs e)
    {
        ShowInfoMessage();
    }

    private void OnReportClick (object sender, EventArgs e)
    {
        ShowReport();
    }

    private void OnRegisterClick (object sender, EventArgs e)
    {
        RegisterStartupPath();
    }

    /// <summary>
    /// Works in two phases, a read-only check and then a write, each closing its keys in its own
    /// finally block; errors in either phase are swallowed, so a failed check still leads to a
    /// write attempt.
    /// </summary>
    private void RegisterStartupPath ()
    {
        try
        {
            string folder = Path.GetDirectoryName(Application.ExecutablePath);
            bool registered = false;
            RegistryKey baseKey = null;
            RegistryKey subKey = null;
            try
            {
                // Registry32 selects the 32-bit registry view, so on 64-bit Windows the key lands
                // under WOW6432Node.
                baseKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32);
                if (baseKey != null)
                {
                    subKey = baseKey.OpenSubKey(ToolFolderKeyPath, false);
                    // The comparison ignores case, so a stored C:\Tools matches a current c:\tools
                    // and counts as registered.
                    if (subKey != null && string.Compare((string)subKey.GetValue(""), folder, true) == 0)
                    {
                        registered = true;
                    }
                }
            }
            catch {}
            finally
            {
                if (subKey != null)
                {
                    subKey.Close();
                    // Nulling the variables lets the write phase reuse them without its finally
                    // block closing a key twice.
                    subKey = null;
                }

                if (baseKey != null)
                {
                    baseKey.Close();
                    baseKey = null;
                }
            }

            if (registered)
            {
                return;
            }

            try
            {
                baseKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32);
                if (baseKey != null)
                {
                    // CreateSubKey opens the key for writing, creating it if missing; lacking
                    // rights ends in the empty catch without registering.
                    subKey = baseKey.CreateSubKey(ToolFolderKeyPath);
                    if (subKey != null)
                    {
                        subKey.SetValue("", folder, RegistryValueKind.String);
                    }
                }
            }
            catch {}
            finally
            {
                if (subKey != null)
                {
                    subKey.Close();
                    subKey = null;
                }

                if (baseKey != null)
                {
                    baseKey.Close();
                    baseKey = null;
                }
            }
        }
        catch {}
    }
}
