public partial class MainForm : System.Windows.Forms.Form
{
    private System.ComponentModel.IContainer components = null;
    private System.Windows.Forms.ToolTip classSelectorToolTip;
    private System.Windows.Forms.ToolTip cancelButtonToolTip;
    private System.Windows.Forms.ToolTip okButtonToolTip;
    private System.Windows.Forms.MenuStrip mainMenu;
    private System.Windows.Forms.TabControl mainTabs;
    private System.Windows.Forms.TabPage versionPage;
    private System.Windows.Forms.TabPage addressPage;
    private System.Windows.Forms.TabPage networkClassPage;
    private System.Windows.Forms.TabPage optionsPage;
    private System.Windows.Forms.TabPage cacheModePage;
    private System.Windows.Forms.TabPage gridPage;
    private System.Windows.Forms.RadioButton radioLm125;
    private System.Windows.Forms.RadioButton radioLm127;
    private System.Windows.Forms.RadioButton radioLm128;
    private System.Windows.Forms.RadioButton radioLm130;
    private System.Windows.Forms.RadioButton radioLm142;
    private System.Windows.Forms.RadioButton specifiedIpRadio;
    private System.Windows.Forms.RadioButton addressListRadio;
    private System.Windows.Forms.RadioButton vpnRadio;
    private System.Windows.Forms.RadioButton wirelessRadio;
    private System.Windows.Forms.RadioButton wiredRadio;
    private System.Windows.Forms.RadioButton defaultRadio;
    private System.Windows.Forms.TextBox AddressTextBox;
    private System.Windows.Forms.ComboBox AddressListComboBox;
    private System.Windows.Forms.NumericUpDown classSelector;
    private System.Windows.Forms.Label classLabel;
    private System.Windows.Forms.Label firstAddressLabel;
    private System.Windows.Forms.Label lastAddressLabel;
    private System.Windows.Forms.CheckBox enableCheckBox;
    private System.Windows.Forms.RadioButton localhostRadio;
    private System.Windows.Forms.RadioButton expandedRadio;
    private System.Windows.Forms.RadioButton allRadio;
    private System.Windows.Forms.DataGridView addressGrid;
    private System.Windows.Forms.Button okButton;
    private System.Windows.Forms.Button cancelButton;

    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        this.mainMenu = new System.Windows.Forms.MenuStrip();
        this.mainTabs = new System.Windows.Forms.TabControl();
        this.versionPage = NewPage("versionPage", "Version");
        this.addressPage = NewPage("addressPage", "Address");
        this.networkClassPage = NewPage("networkClassPage", "Network class");
        this.optionsPage = NewPage("optionsPage", "Options");
        this.cacheModePage = NewPage("cacheModePage", "Cache mode");
        this.gridPage = NewPage("gridPage", "Address grid");
        this.radioLm125 = NewRadio(this.versionPage, "radioLm125", "LM125", 0);
        this.radioLm127 = NewRadio(this.versionPage, "radioLm127", "LM127", 1);
        this.radioLm128 = NewRadio(this.versionPage, "radioLm128", "LM128", 2);
        this.radioLm130 = NewRadio(this.versionPage, "radioLm130", "LM130", 3);
        this.radioLm142 = NewRadio(this.versionPage, "radioLm142", "LM142", 4);
        this.specifiedIpRadio = NewRadio(this.addressPage, "specifiedIpRadio", "IP address", 0);
        this.addressListRadio = NewRadio(this.addressPage, "addressListRadio", "Address list", 1);
        this.vpnRadio = NewRadio(this.addressPage, "vpnRadio", "VPN", 2);
        this.wirelessRadio = NewRadio(this.addressPage, "wirelessRadio", "Wireless", 3);
        this.wiredRadio = NewRadio(this.addressPage, "wiredRadio", "Wired", 4);
        this.defaultRadio = NewRadio(this.addressPage, "defaultRadio", "Default", 5);
        this.AddressTextBox = new System.Windows.Forms.TextBox();
        this.AddressTextBox.Name = "AddressTextBox";
        this.AddressTextBox.SetBounds(160, 16, 200, 24);
        this.AddressListComboBox = new System.Windows.Forms.ComboBox();
        this.AddressListComboBox.Name = "AddressListComboBox";
        this.AddressListComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.AddressListComboBox.SetBounds(160, 44, 200, 24);
        this.addressPage.Controls.Add(this.AddressTextBox);
        this.addressPage.Controls.Add(this.AddressListComboBox);
        this.addressListView = new SetupTool.AddressListView(this.AddressListComboBox);
        this.classSelector = new System.Windows.Forms.NumericUpDown();
        this.classSelector.Name = "classSelector";
        this.classSelector.SetBounds(16, 16, 80, 24);
        this.classLabel = NewLabel(this.networkClassPage, "classLabel", 1);
        this.firstAddressLabel = NewLabel(this.networkClassPage, "firstAddressLabel", 2);
        this.lastAddressLabel = NewLabel(this.networkClassPage, "lastAddressLabel", 3);
        this.networkClassPage.Controls.Add(this.classSelector);
        this.enableCheckBox = new System.Windows.Forms.CheckBox();
        this.enableCheckBox.Name = "enableCheckBox";
        this.enableCheckBox.Text = "Enable";
        this.enableCheckBox.SetBounds(16, 16, 300, 24);
        this.optionsPage.Controls.Add(this.enableCheckBox);
        this.localhostRadio = NewRadio(this.cacheModePage, "localhostRadio", "", 0);
        this.expandedRadio = NewRadio(this.cacheModePage, "expandedRadio", "", 1);
        this.allRadio = NewRadio(this.cacheModePage, "allRadio", "", 2);
        this.addressGrid = new System.Windows.Forms.DataGridView();
        this.addressGrid.Name = "addressGrid";
        this.addressGrid.Dock = System.Windows.Forms.DockStyle.Fill;
        var prefixColumn = new System.Windows.Forms.DataGridViewComboBoxColumn();
        prefixColumn.HeaderText = "Prefix length";
        for (int length = 8; length <= 32; length++)
        {
            prefixColumn.Items.Add(length.ToString());
        }
        this.addressGrid.Columns.Add("nameColumn", "Name");
        this.addressGrid.Columns.Add("addressColumn", "IP address");
        this.addressGrid.Columns.Add(prefixColumn);
        this.addressGrid.Columns.Add("networkColumn", "Network address");
        this.addressGrid.Columns.Add("broadcastColumn", "Broadcast address");
        this.addressGrid.Columns[3].ReadOnly = true;
        this.addressGrid.Columns[4].ReadOnly = true;
        this.gridPage.Controls.Add(this.addressGrid);
        this.mainTabs.Name = "mainTabs";
        this.mainTabs.SetBounds(8, 32, 464, 280);
        this.mainTabs.TabPages.AddRange(new System.Windows.Forms.TabPage[] { this.versionPage, this.addressPage, this.networkClassPage, this.optionsPage, this.cacheModePage, this.gridPage });
        this.okButton = new System.Windows.Forms.Button();
        this.okButton.Name = "okButton";
        this.okButton.Text = "OK";
        this.okButton.SetBounds(316, 320, 75, 26);
        this.cancelButton = new System.Windows.Forms.Button();
        this.cancelButton.Name = "cancelButton";
        this.cancelButton.Text = "Cancel";
        this.cancelButton.SetBounds(397, 320, 75, 26);
        this.mainMenu.Name = "mainMenu";
        this.mainMenu.Items.Add(new System.Windows.Forms.ToolStripMenuItem("File", null,
            new System.Windows.Forms.ToolStripMenuItem("Refresh", null, this.RefreshAll, "refreshMenuItem"),
            new System.Windows.Forms.ToolStripMenuItem("Choose log folder", null, this.OnChooseLogFolderClick, "logFolderMenuItem"),
            new System.Windows.Forms.ToolStripMenuItem("Register tool folder", null, this.OnRegisterClick, "registerMenuItem"),
            new System.Windows.Forms.ToolStripMenuItem("OK", null, this.AcceptAndClose, "okMenuItem"),
            new System.Windows.Forms.ToolStripMenuItem("Exit", null, this.OnCancelClick, "exitMenuItem")));
        this.mainMenu.Items.Add(new System.Windows.Forms.ToolStripMenuItem("Help", null,
            new System.Windows.Forms.ToolStripMenuItem("Version information", null, this.OnVersionInformationClick, "versionMenuItem"),
            new System.Windows.Forms.ToolStripMenuItem("About", null, this.OnAboutClick, "aboutMenuItem"),
            new System.Windows.Forms.ToolStripMenuItem("Information", null, this.OnInformationClick, "informationMenuItem"),
            new System.Windows.Forms.ToolStripMenuItem("Report", null, this.OnReportClick, "reportMenuItem"),
            new System.Windows.Forms.ToolStripMenuItem("Summary", null, this.OnSummaryClick, "summaryMenuItem"),
            new System.Windows.Forms.ToolStripMenuItem("Build report", null, this.OnBuildReportClick, "buildReportMenuItem"),
            new System.Windows.Forms.ToolStripMenuItem("Build time", null, this.OnBuildTimeClick, "buildTimeMenuItem")));
        this.Name = "MainForm";
        this.Text = SetupTool.Properties.AppMessages.SETUP;
        this.ClientSize = new System.Drawing.Size(480, 356);
        this.Controls.Add(this.mainTabs);
        this.Controls.Add(this.okButton);
        this.Controls.Add(this.cancelButton);
        this.Controls.Add(this.mainMenu);
        this.MainMenuStrip = this.mainMenu;
        this.Load += this.OnFormLoad;
        this.FormClosing += this.ConfirmClose;
        this.FormClosed += this.ReleaseResources;
        this.okButton.Click += this.OnOkClick;
        this.cancelButton.Click += this.OnCancelClick;
        this.classSelector.ValueChanged += this.HandleNetworkClassChanged;
        this.specifiedIpRadio.CheckedChanged += this.OnSpecifiedIpChanged;
        this.addressListRadio.CheckedChanged += this.OnAddressListChanged;
        this.vpnRadio.CheckedChanged += this.OnVpnChanged;
        this.wirelessRadio.CheckedChanged += this.OnWirelessChanged;
        this.wiredRadio.CheckedChanged += this.OnWiredChanged;
        this.defaultRadio.CheckedChanged += this.OnDefaultChanged;
        this.addressGrid.EditingControlShowing += this.OnEditingControlShowing;
        this.addressGrid.RowValidating += this.OnRowValidating;
        this.addressGrid.CellValidating += this.ValidateCell;
        this.addressGrid.CurrentCellDirtyStateChanged += this.CommitCurrentCellEdit;
        this.addressGrid.CellEnter += this.OnCellEnter;
        this.addressGrid.CellClick += this.OnCellClick;
        this.addressGrid.RowsAdded += this.OnRowsAdded;
        this.addressGrid.UserAddedRow += this.OnUserAddedRow;
        this.addressGrid.UserDeletedRow += this.OnUserDeletedRow;
        this.addressGrid.CellDoubleClick += this.ShowCellInfo;
    }

    private static System.Windows.Forms.TabPage NewPage(string name, string text)
    {
        var page = new System.Windows.Forms.TabPage(text);
        page.Name = name;
        return page;
    }

    private static System.Windows.Forms.RadioButton NewRadio(System.Windows.Forms.Control parent, string name, string text, int row)
    {
        var radio = new System.Windows.Forms.RadioButton();
        radio.Name = name;
        radio.Text = text;
        radio.SetBounds(16, 16 + row * 28, 140, 24);
        parent.Controls.Add(radio);
        return radio;
    }

    private static System.Windows.Forms.Label NewLabel(System.Windows.Forms.Control parent, string name, int row)
    {
        var label = new System.Windows.Forms.Label();
        label.Name = name;
        label.SetBounds(16, 16 + row * 30, 400, 24);
        parent.Controls.Add(label);
        return label;
    }

    private void SetCacheModeToolTips()
    {
        string connectivityText = LiteralProvider.b("Test the connectivity of the environment", 14);
        string configText = LiteralProvider.b("Customer configuration file not found", 14);
        string biosText = LiteralProvider.b("Check the BIOS version", 14);
        var localhostToolTip = new System.Windows.Forms.ToolTip
        {
            AutoPopDelay = 5000,
            InitialDelay = 500,
            ReshowDelay = 100,
            ShowAlways = true,
            IsBalloon = true
        };
        var expandedToolTip = new System.Windows.Forms.ToolTip
        {
            AutoPopDelay = 5000,
            InitialDelay = 500,
            ReshowDelay = 100,
            ShowAlways = true,
            IsBalloon = true
        };
        var allToolTip = new System.Windows.Forms.ToolTip
        {
            AutoPopDelay = 5000,
            InitialDelay = 500,
            ReshowDelay = 100,
            ShowAlways = true,
            IsBalloon = true
        };
        localhostToolTip.SetToolTip(this.localhostRadio, connectivityText);
        expandedToolTip.SetToolTip(this.expandedRadio, configText);
        allToolTip.SetToolTip(this.allRadio, biosText);
    }
    private void BindCacheModeEvents()
    {
        this.localhostRadio.CheckedChanged += this.OnCacheModeChanged;
        this.expandedRadio.CheckedChanged += this.OnCacheModeChanged;
        this.allRadio.CheckedChanged += this.OnCacheModeChanged;
    }
    #region Static Controls Handler

    private void OnCacheModeChanged(object sender, System.EventArgs e)
    {
        System.Windows.Forms.RadioButton radioButton = (System.Windows.Forms.RadioButton)sender;
        if (radioButton != null && radioButton.Checked)
        {
            LogMessage(MainForm.Prefix + LiteralProvider.b("Ransomware detection alert level set to ", 15) + radioButton.Text);
            this.UpdateGridPage();
        }
    }
    /// <summary>
    /// Shows or hides the grid page depending on the selected cache mode
    /// </summary>
    private void UpdateGridPage()
    {
        if (this.expandedRadio.Checked)
        {
            this.InsertTab(this.gridPage, 3);
        }
        else
        {
            this.RemoveTab(this.gridPage);
        }
    }
    #endregion Static Controls Handler
    #region Event Handler
    private bool ValidateCacheMode()
    {
        if (!this.radioLm142.Checked)
        {
            return true;
        }
        if (this.localhostRadio.Checked)
        {
            return true;
        }
        if (this.expandedRadio.Checked)
        {
            return true;
        }
        if (this.allRadio.Checked)
        {
            return true;
        }
        System.Windows.Forms.MessageBox.Show(LiteralProvider.b("Unable to process the request", 7), LiteralProvider.b("Unable to process the request", 7));
        return false;
    }
    #endregion Event Handler
    #region FormInitialization
    /// <summary>
    /// Store the selected Level
    /// </summary>
    private void ApplyCacheMode()
    {
        this.SaveCacheMode();
    }
    /// <summary>
    /// Version and Copyrights information
    /// </summary>
    private void ShowVersionInformation()
    {
        try
        {
            var sb = new System.Text.StringBuilder();
            sb.AppendLine(LiteralProvider.b("Setup, Client and Driver Patcher Tool", 3));
            sb.AppendLine("");
            sb.AppendLine(LiteralProvider.b("Copyright (c) 2021 AlmeZo Incorporated", 3));
            sb.AppendLine("");
            sb.AppendLine(LiteralProvider.b("Version: ", 3));
            sb.AppendLine("");
            sb.AppendLine(LiteralProvider.b("OS : "+ "Microsoft Windows 6.2.9200" + " 64-bit", 3));
            sb.AppendLine(LiteralProvider.b("RAM : 8GB", 3));
            sb.AppendLine(LiteralProvider.b("Processor : ", 3));
            sb.AppendLine("");
            sb.AppendLine(LiteralProvider.b("Security Agent Version: ", 3));
            sb.AppendLine("");
            sb.AppendLine(LiteralProvider.b("DSA Version: 12.0.1061", 3));
            sb.AppendLine(LiteralProvider.b("Hostname: abababa", 3));
            sb.AppendLine(LiteralProvider.b("IP Address: 0.1.20.88", 3));
            sb.AppendLine(LiteralProvider.b("Domain: ", 3));
            sb.AppendLine("");
            sb.AppendLine(LiteralProvider.b("Server Version: ", 3));
            sb.AppendLine("");
            sb.AppendLine(LiteralProvider.b("Hostname / IP Address: abababa\\abababa_default (10.13.94.98,2058)", 3));
            sb.AppendLine(LiteralProvider.b("C&C Server Version: ", 3));
            sb.AppendLine(LiteralProvider.b("Hostname / IP Address: 10.13.94.98:8080, 10.13.94.98:443", 3));
            sb.AppendLine("");
            sb.AppendLine(LiteralProvider.b("Support: ", 3));
            System.Windows.Forms.MessageBox.Show(sb.ToString(), LiteralProvider.b("Version information", 3), System.Windows.Forms.MessageBoxButtons.OK);
        }
        catch (System.Exception ex)
        {
            LogError(null, ex.Message);
        }
    }
    /// <summary>
    /// Check the Level Value and set respective Level
    /// </summary>
    private void LoadCacheMode()
    {
        this.localhostRadio.Checked = SetupRegistry.CacheMode == CacheMode.Localhost;
        this.expandedRadio.Checked = SetupRegistry.CacheMode == CacheMode.Expanded;
        this.allRadio.Checked = SetupRegistry.CacheMode == CacheMode.All;
    }
    /// <summary>
    /// Set the Level Value from the selected option
    /// </summary>
    private void SaveCacheMode()
    {
        if (this.localhostRadio.Checked)
        {
            SetupRegistry.CacheMode = CacheMode.Localhost;
        }
        else if (this.expandedRadio.Checked)
        {
            SetupRegistry.CacheMode = CacheMode.Expanded;
        }
        else if (this.allRadio.Checked)
        {
            SetupRegistry.CacheMode = CacheMode.All;
        }
        else
        {
            SetupRegistry.CacheMode = CacheMode.Localhost;
        }
    }
    /// <summary>
    /// Initialize the tool tips again
    /// </summary>
    private void ResetToolTips()
    {
        this.SetCacheModeToolTips();
    }
    #endregion FormInitialization
}
