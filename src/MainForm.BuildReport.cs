using System;
using System.Windows.Forms;

public partial class MainForm : Form {
   bool ValidateSelection2() {
      bool isValid = true;
      int count = 0;
      string noun = "";
      count = CountMatchingRows(this.addressGrid);
      if (count <= 0) {
         return isValid;
      }
      if (count == 1) {
         noun = "";
      } else {
         noun = "";
      }
      if (MessageBox.Show("" + count + "" + noun + "" + noun + "", "", MessageBoxButtons.YesNo) == DialogResult.Yes) {
         isValid = false;
      }
      return isValid;
   }

   void BuildReport() {
      string detail = "";
      try{
         var report = new System.Text.StringBuilder();
         if (this.IsSupportedVersion() && !this.IsPrimaryMode()) {
            report.AppendLine("");
            report.AppendLine("");
            report.AppendLine("");
            report.AppendLine("");
            MessageBox.Show(report.ToString(), "", MessageBoxButtons.OK);
            return;
         }
         if (this.IsSupportedVersion() && !this.IsPrimaryMode() && !this.IsSixNotSelected()) {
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
         if (this.IsPrimaryMode() && this.IsSixNotSelected()) {
            detail = "";
         } else if (!this.IsPrimaryMode()) {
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
         LogEntry((object) null, ex.Message);
      }

   }
   void ApplyChosenOption() {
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
            editor.TextChanged -= new EventHandler(this.OnCurrentCellChanged);
            editor.TextChanged += new EventHandler(this.OnCurrentCellChanged);
            args.CellStyle.BackColor = System.Drawing.Color.White;
         }
      } catch (Exception ex) {
         LogEntry((object) null, "" + ex.Message);
      }
   }
    void OnCurrentCellChanged(object sender, EventArgs args) {
      LogMessage("" + GetCurrentCellText());
      try{
         if (this.addressGrid.CurrentCell != null) {
            int rowIndex = this.addressGrid.CurrentCell.RowIndex;
            int columnIndex = this.addressGrid.CurrentCell.ColumnIndex;
            if (rowIndex >= 0 && columnIndex == 1) {
               ExportRow(this.addressGrid.Rows[rowIndex], false);
            }
            hasPendingEdit = true;
         }
      } catch (Exception ex) {
         LogEntry((object) null, "" + ex.Message);
      }

   }
}
