/*
 * Closes the settings dialog. OK runs ValidateInput, which checks the form's choices, copies them
 * into SetupRegistry, saves legacy and then current settings, exports the grid and then calls
 * ServiceHelper.ControlService when the stored values differ from the saved* fields or
 * hasPendingEdit is set. Any failure shows a message box and returns false, so the dialog stays
 * open. Cancel only sets its flag and closes. The tab helpers add or remove pages on mainTabs and
 * do nothing when the call would be invalid.
 */
using System;
using System.Windows.Forms;

public partial class MainForm : System.Windows.Forms.Form
{
    private void OnHelpClick(object sender, System.EventArgs args)
    {
    }

    private void OnPreviewClick(object sender, System.EventArgs args)
    {
    }

    /// <summary>
    /// Returns the page's position in mainTabs, or the fallback when the page is null or absent. A
    /// negative fallback is raised to zero, so GetTabIndex(null, -3) returns 0.
    /// </summary>
    private int GetTabIndex(System.Windows.Forms.TabPage page, int fallbackIndex)
    {
        int result = -1;

        if (fallbackIndex < 0)
        {
            fallbackIndex = 0;
        }

        if (page != null)
        {
            result = mainTabs.TabPages.IndexOf(page);
        }

        if (result == -1)
        {
            result = fallbackIndex;
        }

        return result;
    }

    /// <summary>
    /// Does nothing for a null page, a negative index, a missing tab control or a page that is
    /// already present, so repeated calls never add a page twice. The index is not checked against
    /// the page count.
    /// </summary>
    private void InsertTab(System.Windows.Forms.TabPage page, int index)
    {
        if (page == null)
        {
            return;
        }
        if (index < 0)
        {
            return;
        }
        if (!(mainTabs != null && mainTabs.TabPages != null))
        {
            return;
        }
        if (mainTabs.TabPages.Contains(page))
        {
            return;
        }
        mainTabs.TabPages.Insert(index, page);
    }

    /// <summary>
    /// Removes the page through mainTabs.Controls and not TabPages. A null or absent page is
    /// ignored.
    /// </summary>
    private void RemoveTab(System.Windows.Forms.TabPage page)
    {
        if (page == null)
        {
            return;
        }
        if (!(mainTabs != null && mainTabs.TabPages != null))
        {
            return;
        }
        if (!mainTabs.TabPages.Contains(page))
        {
            return;
        }
        mainTabs.Controls.Remove(page);
    }

    /// <summary>
    /// The flag, DialogResult and Close are reached only when validation passes. Otherwise the form
    /// stays open with the user's entries intact.
    /// </summary>
    private void OnOkClick(object sender, System.EventArgs args)
    {
        LogStartupMessage();
        LogMessage(LiteralProvider.b("", 16));
        if (!ValidateInput())
        {
            return;
        }
        isAccepted = true;
        DialogResult = System.Windows.Forms.DialogResult.OK;
        Close();
    }

    /// <summary>
    /// Cancel skips validation and writes nothing to SetupRegistry.
    /// </summary>
    private void OnCancelClick(object sender, System.EventArgs args)
    {
        isCancelled = true;
        DialogResult = System.Windows.Forms.DialogResult.Cancel;
        Close();
    }

    /// <summary>
    /// Order matters: selection checks come first, then the Store/Apply calls fill SetupRegistry,
    /// and only then are the settings saved. Values copied in before a failed save stay in
    /// SetupRegistry.
    /// </summary>
    private bool ValidateInput()
    {
        if (!CanProceedWithSelection())
        {
            System.Windows.Forms.MessageBox.Show(LiteralProvider.b("", 12), LiteralProvider.b("", 12));
            return false;
        }
        if (!ValidateCacheMode())
        {
            return false;
        }
        if (!ValidateGrid())
        {
            return false;
        }
        // Option and address-list checks apply only when radioLm142 is unchecked. SelectedIndex -1
        // means no address list was chosen.
        if (!radioLm142.Checked)
        {
            if (!IsOptionSelected())
            {
                System.Windows.Forms.MessageBox.Show(LiteralProvider.b("", 12), LiteralProvider.b("", 12));
                return false;
            }
            if (addressListRadio.Checked && AddressListComboBox.SelectedIndex < 0)
            {
                System.Windows.Forms.MessageBox.Show(LiteralProvider.b("", 12), LiteralProvider.b("", 12));
                return false;
            }
        }

        // These fill SetupRegistry, and the saves below read from it, so they must run first.
        StoreVersionSelection();
        ApplyCacheMode();
        StoreSpecifiedType();
        StoreServerAddress();
        SetupRegistry.NetworkClass = GetNetworkClass();

        // extraHint is added to error messages only when the OS major version is 5 or higher.
        string extraHint = LiteralProvider.b("", 12);
        extraHint += LiteralProvider.b("", 12);
        string caption = LiteralProvider.b("", 12);
        string message;

        // The install check only chooses which line to log. Only an exception stops validation
        // here.
        try
        {
            LogMessage(LiteralProvider.b("", 12));
            if (SetupRegistry.IsProductInstalled())
            {
                LogMessage(Prefix + LiteralProvider.b("", 12));
            }
            else
            {
                LogMessage(Prefix + LiteralProvider.b("", 12));
            }
        }
        catch (System.Exception ex)
        {
            LogError(null, Prefix + caption);
            LogError(null, Prefix + LiteralProvider.b("", 12) + ex.Message);
            message = LiteralProvider.b("", 12) + ex.Message;
            if (System.Environment.OSVersion.Version.Major >= 5)
            {
                message += extraHint;
            }
            System.Windows.Forms.MessageBox.Show(message, caption);
            return false;
        }

        caption = LiteralProvider.b("", 12);

        // Legacy settings are saved before current settings. Access-denied errors log an extra
        // line before the shared message handling.
        try
        {
            LogMessage(LiteralProvider.b("", 12));
            SetupRegistry.SaveLegacySettings();
            LogMessage(Prefix + LiteralProvider.b("", 12));
        }
        catch (System.UnauthorizedAccessException ex)
        {
            LogError(null, Prefix + caption);
            LogError(null, Prefix + LiteralProvider.b("", 12));
            LogError(null, Prefix + LiteralProvider.b("", 12) + ex.Message);
            message = LiteralProvider.b("", 12) + ex.Message;
            if (System.Environment.OSVersion.Version.Major >= 5)
            {
                message += extraHint;
            }
            System.Windows.Forms.MessageBox.Show(message, caption);
            return false;
        }
        catch (System.Exception ex)
        {
            LogError(null, Prefix + caption);
            LogError(null, Prefix + LiteralProvider.b("", 12) + ex.Message);
            message = LiteralProvider.b("", 12) + ex.Message;
            if (System.Environment.OSVersion.Version.Major >= 5)
            {
                message += extraHint;
            }
            System.Windows.Forms.MessageBox.Show(message, caption);
            return false;
        }

        caption = LiteralProvider.b("", 12);

        // Unlike the blocks above, these log lines carry no Prefix.
        try
        {
            LogMessage(LiteralProvider.b("", 12));
            SetupRegistry.SaveSettings();
        }
        catch (System.UnauthorizedAccessException ex)
        {
            LogError(null, caption);
            LogError(null, LiteralProvider.b("", 12));
            LogError(null, LiteralProvider.b("", 12) + ex.Message);
            message = LiteralProvider.b("", 12) + ex.Message;
            if (System.Environment.OSVersion.Version.Major >= 5)
            {
                message += extraHint;
            }
            System.Windows.Forms.MessageBox.Show(message, caption);
            return false;
        }
        catch (System.Exception ex)
        {
            LogError(null, caption);
            LogError(null, LiteralProvider.b("", 12) + ex.Message);
            message = LiteralProvider.b("", 12) + ex.Message;
            if (System.Environment.OSVersion.Version.Major >= 5)
            {
                message += extraHint;
            }
            System.Windows.Forms.MessageBox.Show(message, caption);
            return false;
        }

        // Reached only after both saves succeed.
        ExportGridIfUsed();

        // Each compare ignores case, so a saved value of "Auto" against a registry value of "auto"
        // counts as unchanged. Any single difference sets the flag.
        bool settingsChanged =
            string.Compare(savedCacheMode, SetupRegistry.GetCacheMode(), true) != 0 ||
            string.Compare(savedSpecifiedAddressType, SetupRegistry.GetSpecifiedAddressType(), true) != 0 ||
            string.Compare(savedServerAddress, SetupRegistry.GetServerAddress(), true) != 0 ||
            string.Compare(savedNetworkClass, SetupRegistry.GetNetworkClass(), true) != 0;

        // The service is controlled only when a setting changed or an edit is pending. Otherwise
        // the skip is just logged.
        if (settingsChanged || hasPendingEdit)
        {
            string serviceName = LiteralProvider.b("", 12);
            string serviceLabel = LiteralProvider.b("", 12);
            ServiceHelper.ControlService(serviceName, serviceLabel, true);
        }
        else
        {
            LogMessage(LiteralProvider.b("", 12));
        }

        // True means every save succeeded, and OnOkClick then closes the dialog.
        return true;
    }
}
