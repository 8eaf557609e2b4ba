using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Builds the form as the program does, with its log and grid folders in a temporary folder,
/// and leaves the registry as it found it.
/// </summary>
public abstract class FormTest : IDisposable
{
    protected const BindingFlags Hidden = BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance;
    protected readonly string TempFolder = Path.Combine(Path.GetTempPath(), "SetupToolTests" + Guid.NewGuid().ToString("N"));
    private MainForm form;

    protected FormTest()
    {
        Directory.CreateDirectory(TempFolder);
        Environment.SetEnvironmentVariable("XDG_DATA_HOME", TempFolder);
        SetStatic(typeof(PathResolver), "_commonDocuments", TempFolder);
        ClearRegistry();
    }

    protected MainForm Form
    {
        get { return form ?? (form = new MainForm()); }
    }

    /// <summary>
    /// A control by its field name: a page out of the tabs is not below the form.
    /// </summary>
    protected T Find<T>(string name) where T : Control
    {
        return (T)typeof(MainForm).GetField(name, Hidden).GetValue(Form);
    }

    protected TabControl.TabPageCollection Pages
    {
        get { return Find<TabControl>("mainTabs").TabPages; }
    }

    protected void ClickMenu(string name)
    {
        Form.MainMenuStrip.Items.Cast<ToolStripMenuItem>().Select(menu => menu.DropDownItems[name]).First(item => item != null).PerformClick();
    }

    protected DataGridView ShowGrid()
    {
        Find<RadioButton>("radioLm142").Checked = true;
        Find<RadioButton>("expandedRadio").Checked = true;
        Find<TabControl>("mainTabs").SelectedTab = Find<TabPage>("gridPage");
        Form.Show();
        DataGridView grid = Find<DataGridView>("addressGrid");
        grid.Rows.Add();
        return grid;
    }

    /// <summary>Types text into a grid cell as a user would, then leaves the cell.</summary>
    protected DataGridViewCell Type(DataGridView grid, int row, int column, string text)
    {
        grid.CurrentCell = grid.Rows[row].Cells[column];
        grid.BeginEdit(true);
        grid.EditingControl.Text = text;
        grid.CurrentCell = grid.Rows[row].Cells[column == 0 ? 1 : 0];
        return grid.Rows[row].Cells[column];
    }

    protected static object GetStatic(Type type, string name)
    {
        return type.GetField(name, Hidden).GetValue(null);
    }

    protected static void SetStatic(Type type, string name, object value)
    {
        type.GetField(name, Hidden).SetValue(null, value);
    }

    protected static string RegistryPath(string name)
    {
        return (string)GetStatic(typeof(SetupRegistry), name);
    }

    protected static RegistryKey ToolFolderKey()
    {
        using (RegistryKey machine = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32))
        {
            return machine.OpenSubKey((string)GetStatic(typeof(MainForm), "ToolFolderKeyPath"));
        }
    }

    private static void ClearRegistry()
    {
        Registry.LocalMachine.DeleteSubKeyTree(RegistryPath("PrimaryKeyPath"), false);
        Registry.LocalMachine.DeleteSubKeyTree(RegistryPath("FallbackKeyPath"), false);
        Registry.LocalMachine.DeleteValue("", false);
        using (RegistryKey machine = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32))
        {
            machine.DeleteSubKeyTree((string)GetStatic(typeof(MainForm), "ToolFolderKeyPath"), false);
        }
    }

    public void Dispose()
    {
        if (form != null && !form.IsDisposed)
        {
            typeof(MainForm).GetField("isCancelled", Hidden).SetValue(form, true);
            form.Close();
            form.Dispose();
        }
        FileLogger.Close();
        SetStatic(typeof(PathResolver), "_commonDocuments", null);
        ClearRegistry();
        Directory.Delete(TempFolder, true);
    }
}
