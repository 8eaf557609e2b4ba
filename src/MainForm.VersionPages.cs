using System;
using System.Text;
using System.Windows.Forms;

public partial class MainForm : Form
{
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
        int nHeight = 8;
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
        if (radioLm125.Checked)   //LM125
        {
            LogMessage(Prefix + LiteralProvider.b("Z1014400J/USL/Module_96832/MEINFO.exe", nHeight));
            RemoveTab(cacheModePage);
            RemoveTab(gridPage);
            int height = GetTabIndex(versionPage, 1);
            InsertTab(networkClassPage, height + 1);
            InsertTab(optionsPage, height + 2);
            InsertTab(addressPage, height + 3);
            enableCheckBox.Checked = true;
            RemoveTab(gridPage);
        }
        else if (radioLm127.Checked)   //LM127
        {
            LogMessage(Prefix + LiteralProvider.b("Z1014400J/USL/Module_127/MEINFO.exe", nHeight));
            RemoveTab(cacheModePage);
            RemoveTab(gridPage);
            int height = GetTabIndex(versionPage, 1);
            InsertTab(networkClassPage, height + 1);
            InsertTab(optionsPage, height + 2);
            InsertTab(addressPage, height + 3);
            enableCheckBox.Checked = false;
            RemoveTab(gridPage);
        }
        else if (radioLm128.Checked)   //LM128
        {
            LogMessage(Prefix + LiteralProvider.b("Z1014400J/USL/Module_128/MEINFO.exe", nHeight));
            RemoveTab(cacheModePage);
            RemoveTab(gridPage);
            int height = GetTabIndex(versionPage, 1);
            InsertTab(networkClassPage, height + 1);
            InsertTab(optionsPage, height + 2);
            InsertTab(addressPage, height + 3);
            enableCheckBox.Checked = true;
            RemoveTab(gridPage);
        }
        else if (radioLm130.Checked)
        {
            LogMessage(Prefix + LiteralProvider.b("Z1014400J/USL/Module_96832/MEINFO.exe", nHeight));
            RemoveTab(cacheModePage);
            int height = GetTabIndex(versionPage, 1);
            InsertTab(gridPage, height + 1);
            InsertTab(networkClassPage, height + 2);
            InsertTab(optionsPage, height + 3);
            InsertTab(addressPage, height + 4);
            enableCheckBox.Checked = true;
        }
        else if (radioLm142.Checked)
        {
            LogMessage(Prefix + LiteralProvider.b("Z1014400J/USL/Module_130/MEINFO.exe", nHeight));
            RemoveTab(networkClassPage);
            RemoveTab(optionsPage);
            RemoveTab(addressPage);
            int height = GetTabIndex(versionPage, 1);
            InsertTab(cacheModePage, height + 1);
            if (expandedRadio.Checked)
            {
                InsertTab(gridPage, height + 2);
            }
            else
            {
                RemoveTab(gridPage);
            }
        }
        else
        {
            RemoveTab(cacheModePage);
            RemoveTab(gridPage);
            RemoveTab(networkClassPage);
            RemoveTab(optionsPage);
            RemoveTab(addressPage);
        }
    }

    private bool IsOptionEnabled()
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

    private bool IsPrimaryMode()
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

    private bool IsSixNotSelected()
    {
        if (radioLm142.Checked)
        {
            return true;
        }
        return false;
    }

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
        int nHeight = 6;
        try
        {
            StringBuilder message = new StringBuilder();

            if (!IsSupportedVersion() || IsOptionEnabled())
            {
                message.AppendLine(LiteralProvider.b("Z1014400J/USL/BIOS_92759", nHeight));
                message.AppendLine(string.Empty);
                message.AppendLine(LiteralProvider.b("Z1014400J/USL/BIOS_64210", nHeight));
                message.AppendLine(string.Empty);
                message.AppendLine(LiteralProvider.b("Z1014400J/USL/BIOS_29609", nHeight));
                message.AppendLine(LiteralProvider.b("Z1014400J/USL/BIOS_39999", nHeight));
                message.AppendLine(LiteralProvider.b("Z1014400J/USL/BIOS_64315", nHeight));
                message.AppendLine(string.Empty);
                message.AppendLine(LiteralProvider.b("Z1014400J/USL/BIOS_24495", nHeight));
                message.AppendLine(string.Empty);
                message.AppendLine(LiteralProvider.b("Z1014400J/USL/BIOS_83289", nHeight));
                message.AppendLine(string.Empty);
            }

            if (!IsSupportedVersion() || IsPrimaryMode())
            {
                message.AppendLine(LiteralProvider.b("Z1014400J/USL/BIOS_67990", nHeight));
                message.AppendLine(string.Empty);
                message.AppendLine(LiteralProvider.b("Z1014400J/USL/BIOS_34269", nHeight));
                message.AppendLine(string.Empty);
            }

            if (!IsSupportedVersion() || IsSixNotSelected())
            {
                message.AppendLine(LiteralProvider.b("Z1014400J/USL/BIOS_39389", nHeight));
                message.AppendLine(string.Empty);
                message.AppendLine(LiteralProvider.b("Z1014400J/USL/BIOS_82001", nHeight));
                message.AppendLine(string.Empty);
            }

            MessageBox.Show(message.ToString(), LiteralProvider.b("Z1014400J/USFL/BIOS_18932", nHeight), MessageBoxButtons.OK);
        }
        catch (Exception hlm)
        {
            LogEntry(null, hlm.Message);
        }
    }

    private void LoadPages()
    {
        dataSource.d();
        pendingItems = dataSource.c();
    }

    private void ApplyPages()
    {
        presenter.eq(pendingItems);
    }
}
