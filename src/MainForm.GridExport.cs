/*
 * Exports the rows of the address grid to an XML document and keeps each row's two derived address
 * columns in step with its value and prefix-length cells. ExportGrid reads each row's first three
 * cells through ReadCellText and logs rows that are too empty. It adds one four-attribute element
 * per remaining row under a node selected from a document loaded from EmptyDocument. SetRowValues
 * and UpdateRowAddresses compute columns 3 and 4 from the value and the clamped prefix length, and
 * both write them through WriteCellText, which refuses any other column.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;

public partial class MainForm : Form
{
  void ExportGrid()
  {
    bool hasInvalidRows;
    int rowIndex, filledMask;
    string name, value, type, folder;
    XmlDocument document;
    XmlNode parentNode, entryNode;
    StringBuilder builder;
    // Nothing is exported unless one of the two radio buttons is checked.
    if (!radioLm130.Checked && !radioLm142.Checked)
    {
      return;
    }
    hasInvalidRows = false;
    try
    {
      document = new XmlDocument();
      document.LoadXml(EmptyDocument);
      parentNode = document.DocumentElement.SelectSingleNode(LiteralProvider.Get("\xbb\xd8\xf1\xed\xee\xe1\x86", 10));
      if (parentNode != null && addressGrid != null && addressGrid.Rows != null && addressGrid.Rows.Count > 0)
      {
        for (rowIndex = 0; rowIndex < addressGrid.Rows.Count; rowIndex++)
        {
          // The mask gets bit 4 for a non-empty name, 2 for a value and 1 for a type.
          filledMask = 0;
          DataGridViewRow row = addressGrid.Rows[rowIndex];
          name = ReadNameCell(row);
          name = SanitizeName(name);
          value = ReadValueCell(row);
          if (value == null)
          {
            value = "";
          }
          type = ReadTypeCell(row);
          if (type == null)
          {
            type = "";
          }
          if (!string.IsNullOrEmpty(name))
          {
            filledMask |= 4;
          }
          if (!string.IsNullOrEmpty(value))
          {
            filledMask |= 2;
          }
          if (!string.IsNullOrEmpty(type))
          {
            filledMask |= 1;
          }
          // The mask is below 2 only when name and value are both empty. For example, a row with
          // only a type gives 1 and is logged as invalid. A row with only a value gives 2 and is
          // exported with an empty name and type.
          if (filledMask < 2)
          {
            hasInvalidRows = true;
            builder = new StringBuilder();
            // The row number in the log message is 1-based, so grid row 0 is reported as 1.
            builder.AppendFormat(LiteralProvider.Get("\xbb\xdf\xf2\xe7\xfc\xfb\x97\x9d\x9e\xdd\xd7\xf0\x82\xb8\xf3\xf5\xde\x82\x86\xc4\xe4\xf7\xf4\xf6\xf3\xf7\xf7\xf3\xf1\xc2\x82\xa6\xa4\xe5\x82\xa5\x94\x82\xb2\xf0\xea\xfc\xe9\x82\xa6\xa4\xe5\x82\xa5\xc9\x82\xb2\xf0\xe3\xfb\xec\xf9\xf0\xea\xf6\xed\x82\xa6\xa4\xe5\x82\xa5\xe1\x82\xb2\x97", 10), rowIndex + 1, name, value, type);
            builder.AppendLine();
            LogMessage(builder.ToString());
          }
          else
          {
            entryNode = XmlHelpers.CreateElement(document, LiteralProvider.Get("\xbb\xdb\xf5\x66", 10));
            XmlHelpers.AddAttribute(entryNode, LiteralProvider.Get("\xbb\xcc\xf1", 10), name);
            XmlHelpers.AddAttribute(entryNode, LiteralProvider.Get("\xbb\xc1\xf1\xf1\xee", 10), value);
            XmlHelpers.AddAttribute(entryNode, LiteralProvider.Get("\xbb\xfe\xfc", 10), type);
            // The fourth attribute is always written with an empty value.
            XmlHelpers.AddAttribute(entryNode, LiteralProvider.Get("\xbb", 10), "");
            parentNode.AppendChild(entryNode);
          }
        }
      }
      // The document is written only when hasPendingEdit is set or a row was rejected, and the
      // export folder is created first if it is absent. Otherwise only a message is logged.
      if (hasPendingEdit || hasInvalidRows)
      {
        folder = GetExportFolder();
        if (!Directory.Exists(folder))
        {
          Directory.CreateDirectory(folder);
        }
        document.Save(GetExportFilePath());
        LogMessage(LiteralProvider.Get("\xa1\xc9\xee\xf8\xc8\xfd\xe7\xc3\x92\xe3\xe6\xf7\xfb\xe7\xf6\xe1\x82\xe6\xe7\xe2\xeb\xe8\xeb\x80\xd4\xdd\x9d\xce\x9a\xcb\x9d\xe8\xfc\xf4\xf7\xf4\x80\xc9\xce\xcb\x9d\xd8\xdf\xde\x9d\xd3\xd1\xe1\xef\xe8\x92", 10));
      }
      else
      {
        LogMessage(LiteralProvider.Get("\x99\xb5\xa8\x8f\x8c\xbf\xca\xcb\xb8\xa6\x8b\x84\x9c\x9e\x9a\x96\x9f\x85", 10));
      }
    }
    catch (Exception exception)
    {
      // Any exception from building or saving the document is logged in three lines, including the
      // export path and the exception message, and is not rethrown.
      LogError(null, LiteralProvider.Get("\xbb\xc6\xf4\xe9\xea\xf8\x97", 10));
      LogError(null, LiteralProvider.Get("\xbb\xc8\xf2\xf0\xed\xbb\xd1\xfc\xee\xeb\x80\xb5\xec\xfc\xed\xfd\xe2\x8d\x8c\x97\x97\xf8\xf2\xe3\xeb\xec\xe2\xe1\x85\xe9\xfd\x8d\x86\x80\x8c\x87", 10) + GetExportFilePath());
      LogError(null, exception.Message);
      return;
    }
  }
  void SetRowValues(DataGridViewRow row, string name, string value, string type)
  {
    DataGridViewComboBoxCell typeCell;
    int prefixLength;
    row.Cells[0].Value = name;
    row.Cells[1].Value = value;
    typeCell = (DataGridViewComboBoxCell)row.Cells[2];
    // Items are added for lengths 8 through 32, so the item for a length sits at index length - 8.
    for (int length = 8; length <= 32; length++)
    {
      typeCell.Items.Add(length.ToString());
    }
    prefixLength = ClampPrefixLength(ParseIntOrDefault(type));
    // The index stays within the list only if the clamped length is between 8 and 32. For example,
    // 24 selects index 16, whose item is "24".
    typeCell.Value = typeCell.Items[prefixLength - 8];
    // The suffix is added only to the local copy used for the network and broadcast calculations.
    // Column 1 keeps the text it was given.
    value = AppendSuffixIfMissing(value);
    WriteCellText(row, 3, GetNetworkAddress(value, prefixLength));
    WriteCellText(row, 4, GetBroadcastAddress(value, prefixLength));
  }
  static string ReadNameCell(DataGridViewRow row)
  {
    return ReadCellText(row, 0);
  }
  static string ReadValueCell(DataGridViewRow row)
  {
    return ReadCellText(row, 1);
  }
  static string ReadTypeCell(DataGridViewRow row)
  {
    return ReadCellText(row, 2);
  }
  static string ReadCellText(DataGridViewRow row, int column)
  {
    string result = "";
    string text;
    try
    {
      // A missing column, or any exception such as a non-string value, yields the empty string.
      // EditedFormattedValue includes an edit still in progress. A null value passes through as
      // null, which is why ExportGrid checks for null.
      if (row != null && row.Cells != null && column >= 0 && row.Cells.Count >= column + 1)
      {
        text = (string)row.Cells[column].EditedFormattedValue;
        if (text != null)
        {
          text = text.Trim();
        }
        result = text;
      }
    }
    catch
    {
    }
    return result;
  }
  string GetCurrentCellText()
  {
    int rowIndex, columnIndex;
    string result = "";
    try
    {
      if (addressGrid != null && addressGrid.CurrentCell != null)
      {
        rowIndex = addressGrid.CurrentCell.RowIndex;
        columnIndex = addressGrid.CurrentCell.ColumnIndex;
        // Only the value column is read here. Any other cell, or any exception from ReadGridCell,
        // yields the empty string.
        if (rowIndex >= 0 && columnIndex == 1)
        {
          return ReadGridCell(rowIndex, columnIndex);
        }
      }
    }
    catch
    {
    }
    return result;
  }
  string ReadGridCell(int rowIndex, int columnIndex)
  {
    object cellValue;
    string text;
    if (rowIndex < 0)
    {
      return "";
    }
    if (columnIndex < 1)
    {
      return "";
    }
    cellValue = addressGrid.Rows[rowIndex].Cells[columnIndex].EditedFormattedValue;
    // A null value and a DBNull value each map to their own literal rather than to an empty
    // string.
    if (cellValue == null)
    {
      return LiteralProvider.Get("\xb7\xb0\xb9\xbb", 15);
    }
    if (cellValue.GetType() == typeof(System.DBNull))
    {
      return LiteralProvider.Get("\xd1\xcc\xed\xea\xf3", 15);
    }
    // A non-string value makes this cast throw. GetCurrentCellText's catch then turns that into
    // the empty string.
    text = (string)cellValue;
    if (text != null)
    {
      return text;
    }
    return LiteralProvider.Get("\xb7\xb0\xb9\xbb", 15);
  }
  static void WriteCellText(DataGridViewRow row, int column, string text)
  {
    try
    {
      if (row == null)
      {
        return;
      }
      // Only the network and broadcast columns can be written through this method.
      if (column != 3 && column != 4)
      {
        return;
      }
      if (text == null)
      {
        text = "";
      }
      // The comparison ignores case, so a stored value that differs only in letter case is left as
      // it is. Any exception is swallowed.
      if (string.Compare((string)row.Cells[column].Value, text, true) != 0)
      {
        row.Cells[column].Value = text;
      }
    }
    catch
    {
    }
  }
  static void UpdateRowAddresses(DataGridViewRow row, bool unused)
  {
    string value, type;
    int prefixLength;
    try
    {
      value = ReadValueCell(row);
      type = ReadTypeCell(row);
      // If the value is empty or invalid, or the type is empty, both derived columns are cleared
      // rather than computed.
      if (string.IsNullOrEmpty(value) || !IsValidAddress(value) || string.IsNullOrEmpty(type))
      {
        WriteCellText(row, 3, "");
        WriteCellText(row, 4, "");
        return;
      }
      prefixLength = ClampPrefixLength(ParseIntOrDefault(type));
      value = AppendSuffixIfMissing(value);
      WriteCellText(row, 3, GetNetworkAddress(value, prefixLength));
      WriteCellText(row, 4, GetBroadcastAddress(value, prefixLength));
    }
    catch (Exception exception)
    {
      // Exceptions are logged with their message and are not rethrown.
      LogError(null, LiteralProvider.Get("", 4) + exception.Message);
    }
  }
}
