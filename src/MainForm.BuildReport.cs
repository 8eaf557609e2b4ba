using System;
using System.Windows.Forms;

public partial class MainForm : Form {
   bool ValidateSelection2() {
      bool isValid = true;
      int count = 0;
      string noun = "";
      count = CountMatchingRows(this.resultsGrid);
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
         if (!this.IsSupportedVersion() || firstOptionRadio.Checked) {
            report.AppendLine("");
            report.AppendLine("");
         }
         if (!this.IsSupportedVersion() || thirdOptionRadio.Checked) {
            report.AppendLine("");
            report.AppendLine("");
         }
         MessageBox.Show(report.ToString(), "", MessageBoxButtons.OK);
      } catch (Exception ex) {
         LogEntry((object) null, ex.Message);
      }

   }
   void ApplyChosenOption() {
      if (this.firstOptionRadio.Checked) {
         this.ExportGrid();
         return;
      }
      if (!this.thirdOptionRadio.Checked) {
         return;
      }
      if (!this.secondOptionRadio.Checked) {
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
         if (this.resultsGrid.CurrentCell != null) {
            int rowIndex = this.resultsGrid.CurrentCell.RowIndex;
            int columnIndex = this.resultsGrid.CurrentCell.ColumnIndex;
            if (rowIndex >= 0 && columnIndex == 1) {
               ExportRow(this.resultsGrid.Rows[rowIndex], false);
            }
            hasPendingEdit = true;
         }
      } catch (Exception ex) {
         LogEntry((object) null, "" + ex.Message);
      }

   }
}
