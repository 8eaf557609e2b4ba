/*
 * Handles validation, reporting, export and cell editing for the form's address grid.
 * ConfirmInvalidRows counts invalid rows and asks the user a Yes/No question. BuildReport
 * assembles lines in a StringBuilder and shows them in a message box, choosing sections from
 * IsSupportedVersion and the radio buttons. ExportGridIfUsed decides from the radio buttons
 * whether to call ExportGrid. OnEditingControlShowing attaches OnCurrentCellChanged to the text
 * editor, so each keystroke in a cell refreshes that row's addresses and sets hasPendingEdit.
 */
using System;
using System.Windows.Forms;

public partial class MainForm : Form {
   bool ConfirmInvalidRows() {
      bool isValid = true;
      int count = 0;
      string noun = "";
      count = CountInvalidRows(this.addressGrid);
      // With no invalid rows the user is not asked and the result is true.
      if (count <= 0) {
         return isValid;
      }
      if (count == 1) {
         noun = "";
      } else {
         noun = "";
      }
      // Only a Yes answer makes the result false. No, or closing the box, keeps it true.
      if (MessageBox.Show("" + count + "" + noun + "" + noun + "", "", MessageBoxButtons.YesNo) == DialogResult.Yes) {
         isValid = false;
      }
      return isValid;
   }

   void BuildReport() {
      string detail = "";
      try{
         var report = new System.Text.StringBuilder();
         // When this branch is taken, the box shows only these four lines and the method ends
         // before any later section is built.
         if (this.IsSupportedVersion() && !this.IsLm130OrLm142Selected()) {
            report.AppendLine("");
            report.AppendLine("");
            report.AppendLine("");
            report.AppendLine("");
            MessageBox.Show(report.ToString(), "", MessageBoxButtons.OK);
            return;
         }
         if (this.IsSupportedVersion() && !this.IsLm130OrLm142Selected() && !this.IsLm142Selected()) {
            MessageBox.Show(report.ToString(), "", MessageBoxButtons.OK);
            return;
         }
         if (!this.IsSupportedVersion()) {
            report.AppendLine("");
            report.AppendLine("");
            report.AppendLine("");
            report.AppendLine("");
         }
         report.AppendLine("");
         report.AppendLine("");
         detail = "";
         // This chooses one of three detail values: both checks true, the pair not selected, or
         // the pair selected without IsLm142Selected.
         if (this.IsLm130OrLm142Selected() && this.IsLm142Selected()) {
            detail = "";
         } else if (!this.IsLm130OrLm142Selected()) {
            detail = "";
         } else {
            detail = "";
         }
         report.AppendLine("" + detail + "");
         report.AppendLine("");
         report.AppendLine("");
         report.AppendLine("");
         report.AppendLine("");
         report.AppendLine("");
         report.AppendLine("");
         report.AppendLine(SystemInfo.GetFullOsDescription());
         report.AppendLine("");
         report.AppendLine("");
         report.AppendLine("");
         // These sections are added when the version is unsupported or when the matching radio
         // button is checked.
         if (!this.IsSupportedVersion() || radioLm130.Checked) {
            report.AppendLine("");
            report.AppendLine("");
         }
         if (!this.IsSupportedVersion() || radioLm142.Checked) {
            report.AppendLine("");
            report.AppendLine("");
         }
         MessageBox.Show(report.ToString(), "", MessageBoxButtons.OK);
      } catch (Exception ex) {
         // Any exception is logged by message only, so no report is shown and the caller is not
         // told.
         LogError(null, ex.Message);
      }

   }
   void ExportGridIfUsed() {
      // radioLm130 always exports. radioLm142 exports only when expandedRadio is also checked. Any
      // other selection skips the export.
      if (this.radioLm130.Checked) {
         this.ExportGrid();
         return;
      }
      if (!this.radioLm142.Checked) {
         return;
      }
      if (!this.expandedRadio.Checked) {
         return;
      }
      this.ExportGrid();
   }

   void OnEditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs args) {
      try{
         if (args.Control is DataGridViewTextBoxEditingControl) {
            DataGridViewTextBoxEditingControl editor = (DataGridViewTextBoxEditingControl)args.Control;
            // DataGridView reuses its editing control, so removing the handler before adding it
            // keeps a single subscription.
            editor.TextChanged -= new EventHandler(this.OnCurrentCellChanged);
            editor.TextChanged += new EventHandler(this.OnCurrentCellChanged);
            args.CellStyle.BackColor = System.Drawing.Color.White;
         }
      } catch (Exception ex) {
         LogError(null, "" + ex.Message);
      }
   }
    void OnCurrentCellChanged(object sender, EventArgs args) {
      LogMessage("" + GetCurrentCellText());
      try{
         if (this.addressGrid.CurrentCell != null) {
            int rowIndex = this.addressGrid.CurrentCell.RowIndex;
            int columnIndex = this.addressGrid.CurrentCell.ColumnIndex;
            // Only edits in column 1 recompute the row's addresses, but any column marks a pending
            // edit.
            if (rowIndex >= 0 && columnIndex == 1) {
               UpdateRowAddresses(this.addressGrid.Rows[rowIndex], false);
            }
            hasPendingEdit = true;
         }
      } catch (Exception ex) {
         LogError(null, "" + ex.Message);
      }

   }
}
