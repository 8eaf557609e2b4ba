/*
 * Handles the address grid's editing events, loads its rows from an XML settings file and provides
 * small parsing helpers. Cell edits are checked through SetCellError, whole rows through
 * ValidateRow, and a changed column 2 value recomputes the row through UpdateRowAddresses. Row
 * additions, deletions, combo-box commits and clicks all set the shared hasPendingEdit flag.
 * Columns 1 and 2 are echoed to the log. LoadGridData always tries to leave the grid with 32 rows,
 * whether read from the file or added blank.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;

/// <summary>
/// Ana form
/// </summary>
public partial class MainForm : Form
{
    #region Events
    private void OnRowValidating(object sender, DataGridViewCellCancelEventArgs e)
    {
        // The check covers the whole row through ValidateRow, not only the cell being left.
        ValidateRow(addressGrid.Rows[e.RowIndex]);
    }

    private void ValidateCell(object sender, DataGridViewCellValidatingEventArgs e)
    {
        try
        {
            // Only columns 0 to 2 of data rows are checked, so a negative row index such as a
            // header cell is skipped.
            if (0 <= e.ColumnIndex && e.ColumnIndex <= 2 && e.RowIndex >= 0)
            {
                string enteredValue = (string)e.FormattedValue;
                SetCellError(e.RowIndex, e.ColumnIndex, enteredValue);

                // Validation never blocks leaving the cell; any problem is only marked by
                // SetCellError, so the user can move on.
                e.Cancel = false;
            }
        }
        catch (Exception ex)
        {
            // Errors are logged, not rethrown, so the grid's event handling carries on.
            LogError(null, SetupTool.Properties.Strings.GridCellCheckError + ex.Message);
        }
    }

    private void CommitCurrentCellEdit(object sender, EventArgs e)
    {
        try
        {
            int rowIndex = -1;
            int colIndex = -1;
            bool isEditedState = false;

            // A combo-box choice otherwise stays uncommitted until the cell loses focus;
            // committing while the cell is dirty applies the selection at once.
            if (addressGrid.CurrentCell is DataGridViewComboBoxCell && addressGrid.IsCurrentCellDirty)
            {
                addressGrid.CommitEdit(DataGridViewDataErrorContexts.Commit);
                addressGrid.EndEdit();
                isEditedState = true;
                hasPendingEdit = true;
            }
            if (isEditedState && addressGrid.CurrentCell != null)
            {
                rowIndex = addressGrid.CurrentCell.RowIndex;
                colIndex = addressGrid.CurrentCell.ColumnIndex;
                // Only a committed change in column 2 of a data row triggers the address update,
                // with false as its second argument.
                if (rowIndex >= 0 && colIndex == 2)
                    UpdateRowAddresses(addressGrid.Rows[rowIndex], false);
            }
        }
        catch (Exception ex)
        {
            LogError(null, "Bir hata oluştu\n" + ex.Message);
        }
    }

    private void ShowCellInfo(object sender, EventArgs e)
    {
        int rowIndex = addressGrid.CurrentCell.RowIndex;
        int colIndex = addressGrid.CurrentCell.ColumnIndex;
        if (colIndex == 1 || colIndex == 2)
            LogMessage(LiteralProvider.b("", 10) + ReadGridCell(rowIndex, colIndex));
    }

    /// <summary>
    /// tabloya satır eklendiği zaman
    /// </summary>
    void OnRowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
    {
        // DataGridView raises this for rows added by code as well as by the user, so every
        // Rows.Add in LoadGridData also sets the flag.
        hasPendingEdit = true;
    }

    void OnUserAddedRow(object sender, DataGridViewRowEventArgs e)
    {
        hasPendingEdit = true;
    }

    private void OnUserDeletedRow(object sender, DataGridViewRowEventArgs e)
    {
        hasPendingEdit = true;
    }

    void OnCellEnter(object sender, DataGridViewCellEventArgs e)
    {
    }

    /// <summary>
    /// bir hücreye tıklandığı zaman
    /// </summary>
    private void OnCellClick(object sender, DataGridViewCellEventArgs e)
    {
        // A click alone sets the flag, even when no value changes.
        hasPendingEdit = true;
        int rowIndex = e.RowIndex;
        int colIndex = e.ColumnIndex;
        if (colIndex == 1 || colIndex == 2)
            LogMessage(LiteralProvider.b("", 3) + ReadGridCell(rowIndex, colIndex));
    }
    #endregion
    #region Yardımcılar
    /// <summary>
    /// Returns the trimmed attribute value, or "" when the name is empty, the node is null, it has
    /// no attributes or the attribute is missing; any exception also yields "".
    /// </summary>
    private static string GetAttributeValue(XmlNode node, string name)
    {
        try
        {
            if (!string.IsNullOrEmpty(name) && node != null)
            {
                XmlAttributeCollection attributes = node.Attributes;
                if (attributes != null)
                {
                    XmlAttribute attribute = attributes[name];
                    if (attribute != null)
                    {
                        string value = attribute.Value;
                        if (!string.IsNullOrEmpty(value))
                            value = value.Trim();
                        return value;
                    }
                }
            }
        }
        catch
        {
        }
        return "";
    }

    /// <summary>
    /// Returns -1 for null or empty text and for input int.Parse rejects, e.g. "abc" or
    /// "99999999999", which overflows.
    /// </summary>
    private static int ParseIntOrDefault(string text)
    {
        try
        {
            if (!string.IsNullOrEmpty(text))
                return int.Parse(text);
        }
        catch
        {
        }
        return -1;
    }

    /// <summary>
    /// Keeps a prefix length within 8 to 32, e.g. 4 becomes 8 and 40 becomes 32.
    /// </summary>
    private static int ClampPrefixLength(int prefixLength)
    {
        if (prefixLength < 8)
            return 8;
        if (prefixLength > 32)
            return 32;
        return prefixLength;
    }
    #endregion
    #region Formlar yükleniyor
    private void LoadGridData()
    {
        try
        {
            string dataFolder = GetExportFolder();
            string settingsFile = GetExportFilePath();
            // The folder is created first, so it exists even when the file does not.
            if (!Directory.Exists(dataFolder))
                Directory.CreateDirectory(dataFolder);
            LogMessage(LiteralProvider.b("", 12) + settingsFile);
            XmlDocument document = new XmlDocument();
            // With no resolver, external resources referenced by the file are not fetched while
            // loading.
            document.XmlResolver = null;
            // A missing file is replaced by the EmptyDocument markup, so the padding loop below
            // still runs.
            if (File.Exists(settingsFile))
                document.Load(settingsFile);
            else
                document.LoadXml(EmptyDocument);
            XmlNodeList nodes = document.DocumentElement.SelectNodes(LiteralProvider.b("", 12));
            int count = 0;
            foreach (XmlNode serverXmlNode in nodes)
            {
                string type = GetAttributeValue(serverXmlNode, "type");
                type = SanitizeName(type);
                string ip = GetAttributeValue(serverXmlNode, "ip");
                string description = GetAttributeValue(serverXmlNode, "description");
                int rowNumber = addressGrid.Rows.Add();
                DataGridViewRow row = addressGrid.Rows[rowNumber];
                SetRowValues(row, type, ip, description);
                count++;
                // At most 32 nodes are read; further nodes in the file are ignored.
                if (count >= 32)
                    break;
            }
            // Pads with blank rows up to 32, e.g. 5 nodes read gives 27 blank rows.
            while (count < 32)
            {
                int rowNumber = addressGrid.Rows.Add();
                DataGridViewRow row = addressGrid.Rows[rowNumber];
                SetRowValues(row, "", "", LiteralProvider.b("", 12));
                count++;
            }
        }
        catch (Exception ex)
        {
            // Rows added before a failure stay in the grid, and the padding to 32 is skipped.
            LogError(null, SetupTool.Properties.Strings.GridFileReadError);
            LogError(null, LiteralProvider.b("", 12) + GetExportFilePath());
            LogError(null, ex.Message);
        }
    }
    #endregion
}
