public partial class MainForm : System.Windows.Forms.Form
{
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
            this.LogMessage(MainForm.Prefix + LiteralProvider.b("Ransomware detection alert level set to ", 15) + radioButton.Text);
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
            this.LogEntry((System.Object)null, ex.Message);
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
        this.InitializeToolTips();
    }
    #endregion FormInitialization
}
