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
        else if (firstOptionRadio.Checked)
        {
            SetupRegistry.LmVersion = SetupTool.eLMVersion.LM130;
        }
        else if (thirdOptionRadio.Checked)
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
            FifthOptionRadio.Checked = false;
            FifthOptionRadio.Enabled = false;
            FourthOptionRadio.Checked = false;
            FourthOptionRadio.Enabled = false;
            ThirdOptionRadio.Checked = false;
            ThirdOptionRadio.Enabled = false;
        }
        else
        {
            FifthOptionRadio.Enabled = true;
            FourthOptionRadio.Enabled = true;
            ThirdOptionRadio.Enabled = true;
        }
        if (radioLm125.Checked)   //LM125
        {
            LogMessage(Prefix + LiteralProvider.b("Z1014400J/USL/Module_96832/MEINFO.exe", nHeight));
            RemoveTab(summaryPage);
            RemoveTab(advancedTab);
            int height = GetTabIndex(billingPage, 1);
            InsertTab(profilePage, height + 1);
            InsertTab(finalPage, height + 2);
            InsertTab(generalTab, height + 3);
            enableCheckBox.Checked = true;
            RemoveTab(advancedTab);
        }
        else if (radioLm127.Checked)   //LM127
        {
            LogMessage(Prefix + LiteralProvider.b("Z1014400J/USL/Module_127/MEINFO.exe", nHeight));
            RemoveTab(summaryPage);
            RemoveTab(advancedTab);
            int height = GetTabIndex(billingPage, 1);
            InsertTab(profilePage, height + 1);
            InsertTab(finalPage, height + 2);
            InsertTab(generalTab, height + 3);
            enableCheckBox.Checked = false;
            RemoveTab(advancedTab);
        }
        else if (radioLm128.Checked)   //LM128
        {
            LogMessage(Prefix + LiteralProvider.b("Z1014400J/USL/Module_128/MEINFO.exe", nHeight));
            RemoveTab(summaryPage);
            RemoveTab(advancedTab);
            int height = GetTabIndex(billingPage, 1);
            InsertTab(profilePage, height + 1);
            InsertTab(finalPage, height + 2);
            InsertTab(generalTab, height + 3);
            enableCheckBox.Checked = true;
            RemoveTab(advancedTab);
        }
        else if (firstOptionRadio.Checked)
        {
            LogMessage(Prefix + LiteralProvider.b("Z1014400J/USL/Module_96832/MEINFO.exe", nHeight));
            RemoveTab(summaryPage);
            int height = GetTabIndex(billingPage, 1);
            InsertTab(advancedTab, height + 1);
            InsertTab(profilePage, height + 2);
            InsertTab(finalPage, height + 3);
            InsertTab(generalTab, height + 4);
            enableCheckBox.Checked = true;
        }
        else if (thirdOptionRadio.Checked)
        {
            LogMessage(Prefix + LiteralProvider.b("Z1014400J/USL/Module_130/MEINFO.exe", nHeight));
            RemoveTab(profilePage);
            RemoveTab(finalPage);
            RemoveTab(generalTab);
            int height = GetTabIndex(billingPage, 1);
            InsertTab(summaryPage, height + 1);
            if (secondOptionRadio.Checked)
            {
                InsertTab(advancedTab, height + 2);
            }
            else
            {
                RemoveTab(advancedTab);
            }
        }
        else
        {
            RemoveTab(summaryPage);
            RemoveTab(advancedTab);
            RemoveTab(profilePage);
            RemoveTab(finalPage);
            RemoveTab(generalTab);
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
        if (firstOptionRadio.Checked)
        {
            return true;
        }
        return false;
    }

    private bool IsPrimaryMode()
    {
        if (firstOptionRadio.Checked)
        {
            return true;
        }
        if (thirdOptionRadio.Checked)
        {
            return true;
        }
        return false;
    }

    private bool IsSixNotSelected()
    {
        if (thirdOptionRadio.Checked)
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
        if (firstOptionRadio.Checked)
        {
            return true;
        }
        if (thirdOptionRadio.Checked)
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
