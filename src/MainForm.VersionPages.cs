/*
 * Maps the checked version radio button to a setting, rebuilds the tab pages and connection
 * options for that version, and builds a summary dialog whose sections depend on the version.
 * ApplyVersionSelection and ApplyTabState each read the same radio buttons on their own, in the
 * same order LM125, LM127, LM128, LM130, LM142, so the first checked one decides the outcome and
 * an empty selection falls to a default branch. The small Is...Selected helpers group those
 * versions, and ShowSummary uses them to choose its sections. LoadAddresses fills listedAddresses,
 * which ShowAddresses then displays, so it has to run first for the list to be current.
 */
using System;
using System.Text;
using System.Windows.Forms;

public partial class MainForm : Form
{
    /// <summary>
    /// When none of the five radios is checked, LmVersion is set to None rather than left at its
    /// previous value.
    /// </summary>
    private void ApplyVersionSelection()
    {
        if (radioLm125.Checked)   //LM125
        {
            SetupRegistry.LmVersion = SetupTool.eLMVersion.LM125;
        }
        else if (radioLm127.Checked)   //LM127
        {
            SetupRegistry.LmVersion = SetupTool.eLMVersion.LM127;
        }
        else if (radioLm128.Checked)   //LM128
        {
            SetupRegistry.LmVersion = SetupTool.eLMVersion.LM128;
        }
        else if (radioLm130.Checked)
        {
            SetupRegistry.LmVersion = SetupTool.eLMVersion.LM130;
        }
        else if (radioLm142.Checked)
        {
            SetupRegistry.LmVersion = SetupTool.eLMVersion.LM142;
        }
        else
        {
            SetupRegistry.LmVersion = SetupTool.eLMVersion.None;
        }
    }

    private void ApplyTabState()
    {
        // Every LiteralProvider.b call in this method passes this key, while ShowSummary passes
        // its own key of 6.
        int literalKey = 8;
        // LM125 clears and disables all three connection radios; any other choice, including no
        // selection, enables them again but leaves their Checked state as it was.
        if (radioLm125.Checked)
        {
            wiredRadio.Checked = false;
            wiredRadio.Enabled = false;
            wirelessRadio.Checked = false;
            wirelessRadio.Enabled = false;
            vpnRadio.Checked = false;
            vpnRadio.Enabled = false;
        }
        else
        {
            wiredRadio.Enabled = true;
            wirelessRadio.Enabled = true;
            vpnRadio.Enabled = true;
        }
        // Each version branch removes the pages it does not use, then inserts its own pages at
        // consecutive positions after the index GetTabIndex returns for versionPage; with index 2,
        // for example, the LM130 branch puts gridPage at 3, networkClassPage at 4, optionsPage at
        // 5 and addressPage at 6.
        if (radioLm125.Checked)   //LM125
        {
            LogMessage(Prefix + LiteralProvider.b("Z1014400J/USL/Module_96832/MEINFO.exe", literalKey));
            RemoveTab(cacheModePage);
            RemoveTab(gridPage);
            int index = GetTabIndex(versionPage, 1);
            InsertTab(networkClassPage, index + 1);
            InsertTab(optionsPage, index + 2);
            InsertTab(addressPage, index + 3);
            enableCheckBox.Checked = true;
            RemoveTab(gridPage);
        }
        else if (radioLm127.Checked)   //LM127
        {
            LogMessage(Prefix + LiteralProvider.b("Z1014400J/USL/Module_127/MEINFO.exe", literalKey));
            RemoveTab(cacheModePage);
            RemoveTab(gridPage);
            int index = GetTabIndex(versionPage, 1);
            InsertTab(networkClassPage, index + 1);
            InsertTab(optionsPage, index + 2);
            InsertTab(addressPage, index + 3);
            // Only the LM127 branch clears enableCheckBox; LM125, LM128 and LM130 set it, and
            // LM142 leaves it untouched.
            enableCheckBox.Checked = false;
            RemoveTab(gridPage);
        }
        else if (radioLm128.Checked)   //LM128
        {
            LogMessage(Prefix + LiteralProvider.b("Z1014400J/USL/Module_128/MEINFO.exe", literalKey));
            RemoveTab(cacheModePage);
            RemoveTab(gridPage);
            int index = GetTabIndex(versionPage, 1);
            InsertTab(networkClassPage, index + 1);
            InsertTab(optionsPage, index + 2);
            InsertTab(addressPage, index + 3);
            enableCheckBox.Checked = true;
            RemoveTab(gridPage);
        }
        else if (radioLm130.Checked)
        {
            LogMessage(Prefix + LiteralProvider.b("Z1014400J/USL/Module_96832/MEINFO.exe", literalKey));
            RemoveTab(cacheModePage);
            int index = GetTabIndex(versionPage, 1);
            InsertTab(gridPage, index + 1);
            InsertTab(networkClassPage, index + 2);
            InsertTab(optionsPage, index + 3);
            InsertTab(addressPage, index + 4);
            enableCheckBox.Checked = true;
        }
        else if (radioLm142.Checked)
        {
            // LM142 replaces the network class, options and address pages with cacheModePage, and
            // shows gridPage right after it only while expandedRadio is checked.
            LogMessage(Prefix + LiteralProvider.b("Z1014400J/USL/Module_130/MEINFO.exe", literalKey));
            RemoveTab(networkClassPage);
            RemoveTab(optionsPage);
            RemoveTab(addressPage);
            int index = GetTabIndex(versionPage, 1);
            InsertTab(cacheModePage, index + 1);
            if (expandedRadio.Checked)
            {
                InsertTab(gridPage, index + 2);
            }
            else
            {
                RemoveTab(gridPage);
            }
        }
        else
        {
            // With no version checked, every version-specific page is removed, leaving versionPage
            // and any pages this method never touches.
            RemoveTab(cacheModePage);
            RemoveTab(gridPage);
            RemoveTab(networkClassPage);
            RemoveTab(optionsPage);
            RemoveTab(addressPage);
        }
    }

    /// <summary>
    /// True for LM125 through LM130 and false for LM142 or no selection; ShowSummary combines it
    /// with the two helpers below.
    /// </summary>
    private bool IsLm130OrEarlierSelected()
    {
        if (radioLm125.Checked)
        {
            return true;
        }
        if (radioLm127.Checked)
        {
            return true;
        }
        if (radioLm128.Checked)
        {
            return true;
        }
        if (radioLm130.Checked)
        {
            return true;
        }
        return false;
    }

    private bool IsLm130OrLm142Selected()
    {
        if (radioLm130.Checked)
        {
            return true;
        }
        if (radioLm142.Checked)
        {
            return true;
        }
        return false;
    }

    private bool IsLm142Selected()
    {
        if (radioLm142.Checked)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// True when any of the five version radios is checked; false means no version is chosen, which
    /// makes ShowSummary include every section.
    /// </summary>
    private bool IsSupportedVersion()
    {
        if (radioLm125.Checked)
        {
            return true;
        }
        if (radioLm127.Checked)
        {
            return true;
        }
        if (radioLm128.Checked)
        {
            return true;
        }
        if (radioLm130.Checked)
        {
            return true;
        }
        if (radioLm142.Checked)
        {
            return true;
        }
        return false;
    }

    private void ShowSummary()
    {
        int literalKey = 6;
        try
        {
            StringBuilder message = new StringBuilder();

            // The sections are added independently, so one version can get several: LM125 to LM128
            // get only the first, LM130 the first two, LM142 the last two, and no selection all
            // three.
            if (!IsSupportedVersion() || IsLm130OrEarlierSelected())
            {
                message.AppendLine(LiteralProvider.b("Z1014400J/USL/BIOS_92759", literalKey));
                // The empty AppendLine calls put a blank line between blocks of text.
                message.AppendLine(string.Empty);
                message.AppendLine(LiteralProvider.b("Z1014400J/USL/BIOS_64210", literalKey));
                message.AppendLine(string.Empty);
                message.AppendLine(LiteralProvider.b("Z1014400J/USL/BIOS_29609", literalKey));
                message.AppendLine(LiteralProvider.b("Z1014400J/USL/BIOS_39999", literalKey));
                message.AppendLine(LiteralProvider.b("Z1014400J/USL/BIOS_64315", literalKey));
                message.AppendLine(string.Empty);
                message.AppendLine(LiteralProvider.b("Z1014400J/USL/BIOS_24495", literalKey));
                message.AppendLine(string.Empty);
                message.AppendLine(LiteralProvider.b("Z1014400J/USL/BIOS_83289", literalKey));
                message.AppendLine(string.Empty);
            }

            if (!IsSupportedVersion() || IsLm130OrLm142Selected())
            {
                message.AppendLine(LiteralProvider.b("Z1014400J/USL/BIOS_67990", literalKey));
                message.AppendLine(string.Empty);
                message.AppendLine(LiteralProvider.b("Z1014400J/USL/BIOS_34269", literalKey));
                message.AppendLine(string.Empty);
            }

            if (!IsSupportedVersion() || IsLm142Selected())
            {
                message.AppendLine(LiteralProvider.b("Z1014400J/USL/BIOS_39389", literalKey));
                message.AppendLine(string.Empty);
                message.AppendLine(LiteralProvider.b("Z1014400J/USL/BIOS_82001", literalKey));
                message.AppendLine(string.Empty);
            }

            MessageBox.Show(message.ToString(), LiteralProvider.b("Z1014400J/USFL/BIOS_18932", literalKey), MessageBoxButtons.OK);
        }
        catch (Exception ex)
        {
            // Any exception while building or showing the dialog is only logged by its message, so
            // the caller goes on as if the summary had been shown.
            LogError(null, ex.Message);
        }
    }

    /// <summary>
    /// Refreshes addressList before copying it, so that listedAddresses holds its latest contents;
    /// ShowAddresses reads only this copy.
    /// </summary>
    private void LoadAddresses()
    {
        addressList.Refresh();
        listedAddresses = addressList.GetCopy();
    }

    private void ShowAddresses()
    {
        // Displays the copy taken by the last LoadAddresses call, not the live addressList.
        addressListView.Show(listedAddresses);
    }
}
