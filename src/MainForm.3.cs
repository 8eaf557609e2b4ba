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
         if (this.IsFirstModeEnabled() && !this.IsThirdModeEnabled()) {
            report.AppendLine("");
            report.AppendLine("");
            report.AppendLine("");
            report.AppendLine("");
            MessageBox.Show(report.ToString(), "", MessageBoxButtons.OK);
            return;
         }
         if (this.IsFirstModeEnabled() && !this.IsThirdModeEnabled() && !this.IsSecondModeEnabled()) {
            MessageBox.Show(report.ToString(), "", MessageBoxButtons.OK);
            return;
         }
         if (!this.IsFirstModeEnabled()) {
            report.AppendLine("");
            report.AppendLine("");
            report.AppendLine("");
            report.AppendLine("");
         }
         report.AppendLine("");
         report.AppendLine("");
         detail = "";
         if (this.IsThirdModeEnabled() && this.IsSecondModeEnabled()) {
            detail = "";
         } else if (!this.IsThirdModeEnabled()) {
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
         report.AppendLine(GetReportDetails());
         report.AppendLine("");
         report.AppendLine("");
         report.AppendLine("");
         if (!this.IsFirstModeEnabled() || firstOptionRadio.Checked) {
            report.AppendLine("");
            report.AppendLine("");
         }
         if (!this.IsFirstModeEnabled() || thirdOptionRadio.Checked) {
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
               this.ExportRow(this.resultsGrid.Rows[rowIndex], false);
            }
            hasPendingEdit = true;
         }
      } catch (Exception ex) {
         LogEntry((object) null, "" + ex.Message);
      }

   }
}
