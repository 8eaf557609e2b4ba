public partial class MainForm : System.Windows.Forms.Form
{
    private System.ComponentModel.IContainer components = null;
    private System.Windows.Forms.ToolTip numericToolTip;
    private System.Windows.Forms.ToolTip secondaryToolTip;
    private System.Windows.Forms.ToolTip primaryToolTip;
    private System.Windows.Forms.MenuStrip mainMenu;
    private System.Windows.Forms.TabControl mainTabs;
    private System.Windows.Forms.TabPage billingPage;
    private System.Windows.Forms.TabPage generalTab;
    private System.Windows.Forms.TabPage profilePage;
    private System.Windows.Forms.TabPage finalPage;
    private System.Windows.Forms.TabPage summaryPage;
    private System.Windows.Forms.TabPage advancedTab;
    private System.Windows.Forms.RadioButton radioLm125;
    private System.Windows.Forms.RadioButton radioLm127;
    private System.Windows.Forms.RadioButton radioLm128;
    private System.Windows.Forms.RadioButton firstOptionRadio;
    private System.Windows.Forms.RadioButton thirdOptionRadio;
    private System.Windows.Forms.RadioButton FirstOptionRadio;
    private System.Windows.Forms.RadioButton SecondOptionRadio;
    private System.Windows.Forms.RadioButton ThirdOptionRadio;
    private System.Windows.Forms.RadioButton FourthOptionRadio;
    private System.Windows.Forms.RadioButton FifthOptionRadio;
    private System.Windows.Forms.RadioButton SixthOptionRadio;
    private System.Windows.Forms.TextBox AddressTextBox;
    private System.Windows.Forms.ComboBox TargetComboBox;
    private System.Windows.Forms.NumericUpDown classSelector;
    private System.Windows.Forms.Label classLabel;
    private System.Windows.Forms.Label firstAddressLabel;
    private System.Windows.Forms.Label lastAddressLabel;
    private System.Windows.Forms.CheckBox enableCheckBox;
    private System.Windows.Forms.RadioButton classARadio;
    private System.Windows.Forms.RadioButton secondOptionRadio;
    private System.Windows.Forms.RadioButton allRadio;
    private System.Windows.Forms.DataGridView resultsGrid;
    private System.Windows.Forms.Button primaryButton;
    private System.Windows.Forms.Button secondaryButton;

    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        this.mainMenu = new System.Windows.Forms.MenuStrip();
        this.mainTabs = new System.Windows.Forms.TabControl();
        this.billingPage = NewPage("billingPage", "Version");
        this.generalTab = NewPage("generalTab", "Address");
        this.profilePage = NewPage("profilePage", "Network class");
        this.finalPage = NewPage("finalPage", "Options");
        this.summaryPage = NewPage("summaryPage", "Cache mode");
        this.advancedTab = NewPage("advancedTab", "Address grid");
        this.radioLm125 = NewRadio(this.billingPage, "radioLm125", "LM125", 0);
        this.radioLm127 = NewRadio(this.billingPage, "radioLm127", "LM127", 1);
        this.radioLm128 = NewRadio(this.billingPage, "radioLm128", "LM128", 2);
        this.firstOptionRadio = NewRadio(this.billingPage, "firstOptionRadio", "LM130", 3);
        this.thirdOptionRadio = NewRadio(this.billingPage, "thirdOptionRadio", "LM142", 4);
        this.FirstOptionRadio = NewRadio(this.generalTab, "FirstOptionRadio", "IP address", 0);
        this.SecondOptionRadio = NewRadio(this.generalTab, "SecondOptionRadio", "Address list", 1);
        this.ThirdOptionRadio = NewRadio(this.generalTab, "ThirdOptionRadio", "VPN", 2);
        this.FourthOptionRadio = NewRadio(this.generalTab, "FourthOptionRadio", "Wireless", 3);
        this.FifthOptionRadio = NewRadio(this.generalTab, "FifthOptionRadio", "Wired", 4);
        this.SixthOptionRadio = NewRadio(this.generalTab, "SixthOptionRadio", "Default", 5);
        this.AddressTextBox = new System.Windows.Forms.TextBox();
        this.AddressTextBox.Name = "AddressTextBox";
        this.AddressTextBox.SetBounds(160, 16, 200, 24);
        this.TargetComboBox = new System.Windows.Forms.ComboBox();
        this.TargetComboBox.Name = "TargetComboBox";
        this.TargetComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.TargetComboBox.SetBounds(160, 44, 200, 24);
        this.generalTab.Controls.Add(this.AddressTextBox);
        this.generalTab.Controls.Add(this.TargetComboBox);
        this.presenter = new SetupTool.AddressListView(this.TargetComboBox);
        this.classSelector = new System.Windows.Forms.NumericUpDown();
        this.classSelector.Name = "classSelector";
        this.classSelector.SetBounds(16, 16, 80, 24);
        this.classLabel = NewLabel(this.profilePage, "classLabel", 1);
        this.firstAddressLabel = NewLabel(this.profilePage, "firstAddressLabel", 2);
        this.lastAddressLabel = NewLabel(this.profilePage, "lastAddressLabel", 3);
        this.profilePage.Controls.Add(this.classSelector);
        this.enableCheckBox = new System.Windows.Forms.CheckBox();
        this.enableCheckBox.Name = "enableCheckBox";
        this.enableCheckBox.Text = "Enable";
        this.enableCheckBox.SetBounds(16, 16, 300, 24);
        this.finalPage.Controls.Add(this.enableCheckBox);
        this.classARadio = NewRadio(this.summaryPage, "classARadio", "", 0);
        this.secondOptionRadio = NewRadio(this.summaryPage, "secondOptionRadio", "", 1);
        this.allRadio = NewRadio(this.summaryPage, "allRadio", "", 2);
        this.resultsGrid = new System.Windows.Forms.DataGridView();
        this.resultsGrid.Name = "resultsGrid";
        this.resultsGrid.Dock = System.Windows.Forms.DockStyle.Fill;
        var prefixColumn = new System.Windows.Forms.DataGridViewComboBoxColumn();
        prefixColumn.HeaderText = "Prefix length";
        for (int length = 8; length <= 32; length++)
        {
            prefixColumn.Items.Add(length.ToString());
        }
        this.resultsGrid.Columns.Add("nameColumn", "Name");
        this.resultsGrid.Columns.Add("addressColumn", "IP address");
        this.resultsGrid.Columns.Add(prefixColumn);
        this.resultsGrid.Columns.Add("networkColumn", "Network address");
        this.resultsGrid.Columns.Add("broadcastColumn", "Broadcast address");
        this.resultsGrid.Columns[3].ReadOnly = true;
        this.resultsGrid.Columns[4].ReadOnly = true;
        this.advancedTab.Controls.Add(this.resultsGrid);
        this.mainTabs.Name = "mainTabs";
        this.mainTabs.SetBounds(8, 32, 464, 280);
        this.mainTabs.TabPages.AddRange(new System.Windows.Forms.TabPage[] { this.billingPage, this.generalTab, this.profilePage, this.finalPage, this.summaryPage, this.advancedTab });
        this.primaryButton = new System.Windows.Forms.Button();
        this.primaryButton.Name = "primaryButton";
        this.primaryButton.Text = "OK";
        this.primaryButton.SetBounds(316, 320, 75, 26);
        this.secondaryButton = new System.Windows.Forms.Button();
        this.secondaryButton.Name = "secondaryButton";
        this.secondaryButton.Text = "Cancel";
        this.secondaryButton.SetBounds(397, 320, 75, 26);
        this.mainMenu.Name = "mainMenu";
        this.mainMenu.Items.Add(new System.Windows.Forms.ToolStripMenuItem("File", null,
            new System.Windows.Forms.ToolStripMenuItem("Refresh", null, this.RefreshAll, "refreshMenuItem"),
            new System.Windows.Forms.ToolStripMenuItem("Choose log folder", null, this.LoadSettings, "logFolderMenuItem"),
            new System.Windows.Forms.ToolStripMenuItem("Register tool folder", null, this.RunShutdownStep, "registerMenuItem"),
            new System.Windows.Forms.ToolStripMenuItem("OK", null, this.AcceptAndClose, "okMenuItem"),
            new System.Windows.Forms.ToolStripMenuItem("Exit", null, this.OnCancelClick, "exitMenuItem")));
        this.mainMenu.Items.Add(new System.Windows.Forms.ToolStripMenuItem("Help", null,
            new System.Windows.Forms.ToolStripMenuItem("Version information", null, this.RunDeferredStep, "versionMenuItem"),
            new System.Windows.Forms.ToolStripMenuItem("About", null, this.RunQueuedStep, "aboutMenuItem"),
            new System.Windows.Forms.ToolStripMenuItem("Information", null, this.RunRefreshStep, "informationMenuItem"),
            new System.Windows.Forms.ToolStripMenuItem("Report", null, this.RunFinalStep, "reportMenuItem"),
            new System.Windows.Forms.ToolStripMenuItem("Summary", null, this.RunInitStep, "summaryMenuItem"),
            new System.Windows.Forms.ToolStripMenuItem("Build report", null, this.RunCleanupStep, "buildReportMenuItem"),
            new System.Windows.Forms.ToolStripMenuItem("Build time", null, this.ShowTimestampedMessage, "buildTimeMenuItem")));
        this.Name = "MainForm";
        this.Text = SetupTool.Properties.AppMessages.SETUP;
        this.ClientSize = new System.Drawing.Size(480, 356);
        this.Controls.Add(this.mainTabs);
        this.Controls.Add(this.primaryButton);
        this.Controls.Add(this.secondaryButton);
        this.Controls.Add(this.mainMenu);
        this.MainMenuStrip = this.mainMenu;
        this.Load += this.SaveSettings;
        this.FormClosing += this.ConfirmClose;
        this.FormClosed += this.ReleaseResources;
        this.primaryButton.Click += this.OnOkClick;
        this.secondaryButton.Click += this.OnCancelClick;
        this.classSelector.ValueChanged += this.HandleNetworkClassChanged;
        this.FirstOptionRadio.CheckedChanged += this.OnFirstOptionChanged;
        this.SecondOptionRadio.CheckedChanged += this.OnSecondOptionChanged;
        this.ThirdOptionRadio.CheckedChanged += this.OnThirdOptionChanged;
        this.FourthOptionRadio.CheckedChanged += this.OnFourthOptionChanged;
        this.FifthOptionRadio.CheckedChanged += this.ConnectionSettings;
        this.SixthOptionRadio.CheckedChanged += this.OnSixthOptionChanged;
        this.resultsGrid.EditingControlShowing += this.OnEditingControlShowing;
        this.resultsGrid.RowValidating += this.OnRowSelected;
        this.resultsGrid.CellValidating += this.ValidateCell;
        this.resultsGrid.CurrentCellDirtyStateChanged += this.CommitCurrentCellEdit;
        this.resultsGrid.CellEnter += this.OnCellEnter;
        this.resultsGrid.CellClick += this.OnCellClick;
        this.resultsGrid.RowsAdded += this.OnRowsAdded;
        this.resultsGrid.UserAddedRow += this.OnRowChanged;
        this.resultsGrid.UserDeletedRow += this.OnRowLeave;
        this.resultsGrid.CellDoubleClick += this.ShowCellInfo;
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

    private void SetTooltips()
    {
        string connectivityText = LiteralProvider.b("Test the connectivity of the environment", 14);
        string configText = LiteralProvider.b("Customer configuration file not found", 14);
        string biosText = LiteralProvider.b("Check the BIOS version", 14);
        var toolTip1 = new System.Windows.Forms.ToolTip
        {
            AutoPopDelay = 5000,
            InitialDelay = 500,
            ReshowDelay = 100,
            ShowAlways = true,
            IsBalloon = true
        };
        var toolTip3 = new System.Windows.Forms.ToolTip
        {
            AutoPopDelay = 5000,
            InitialDelay = 500,
            ReshowDelay = 100,
            ShowAlways = true,
            IsBalloon = true
        };
        var toolTip4 = new System.Windows.Forms.ToolTip
        {
            AutoPopDelay = 5000,
            InitialDelay = 500,
            ReshowDelay = 100,
            ShowAlways = true,
            IsBalloon = true
        };
        toolTip1.SetToolTip(this.classARadio, connectivityText);
        toolTip3.SetToolTip(this.secondOptionRadio, configText);
        toolTip4.SetToolTip(this.allRadio, biosText);
    }
    private void BindRadioEvents()
    {
        this.classARadio.CheckedChanged += this.OnRadioCheckedChanged;
        this.secondOptionRadio.CheckedChanged += this.OnRadioCheckedChanged;
        this.allRadio.CheckedChanged += this.OnRadioCheckedChanged;
    }
    #region Static Controls Handler

    private void OnRadioCheckedChanged(object sender, System.EventArgs e)
    {
        System.Windows.Forms.RadioButton radioButton = (System.Windows.Forms.RadioButton)sender;
        if (radioButton != null && radioButton.Checked)
        {
            LogMessage(MainForm.Prefix + LiteralProvider.b("Ransomware detection alert level set to ", 15) + radioButton.Text);
            this.UpdateTabSelection();
        }
    }
    /// <summary>
    /// Shows or hides the advanced tab depending on the selected option
    /// </summary>
    private void UpdateTabSelection()
    {
        if (this.secondOptionRadio.Checked)
        {
            this.InsertTab(this.advancedTab, 3);
        }
        else
        {
            this.RemoveTab(this.advancedTab);
        }
    }
    #endregion Static Controls Handler
    #region Event Handler
    private bool ValidateSelection()
    {
        if (!this.thirdOptionRadio.Checked)
        {
            return true;
        }
        if (this.classARadio.Checked)
        {
            return true;
        }
        if (this.secondOptionRadio.Checked)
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
    private void ShowHelp()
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
            LogEntry((System.Object)null, ex.Message);
        }
    }
    /// <summary>
    /// Check the Level Value and set respective Level
    /// </summary>
    private void LoadCacheMode()
    {
        this.classARadio.Checked = SetupRegistry.Edition == CacheMode.Localhost;
        this.secondOptionRadio.Checked = SetupRegistry.Edition == CacheMode.Expanded;
        this.allRadio.Checked = SetupRegistry.Edition == CacheMode.All;
    }
    /// <summary>
    /// Set the Level Value from the selected option
    /// </summary>
    private void SaveCacheMode()
    {
        if (this.classARadio.Checked)
        {
            SetupRegistry.Edition = CacheMode.Localhost;
        }
        else if (this.secondOptionRadio.Checked)
        {
            SetupRegistry.Edition = CacheMode.Expanded;
        }
        else if (this.allRadio.Checked)
        {
            SetupRegistry.Edition = CacheMode.All;
        }
        else
        {
            SetupRegistry.Edition = CacheMode.Localhost;
        }
    }
    /// <summary>
    /// Initialize the tool tips again
    /// </summary>
    private void ResetOptions()
    {
        this.SetTooltips();
    }
    #endregion FormInitialization
}
