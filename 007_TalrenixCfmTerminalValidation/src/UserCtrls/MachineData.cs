/*
 * Builds a white, bordered panel: a blue title bar with a Clear button, above a two-column table
 * of labels and four text boxes. The constructor lays this out and then fills the boxes from the
 * record it is given. GetControlData later writes the box texts back into a record. Clear only
 * empties the boxes, so a record changes only when GetControlData is called. All label and title
 * texts are looked up by key in CfmOps.RM.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Talrenix.Cfm.Library;

namespace Talrenix.Cfm.TerminalValidation.UserCtrls
{
    /// <summary>
    /// Edits the crimping machine of the application information: manufacturer, model, machine ID
    /// and applicator ID. Same layout and habits as CableData.
    /// </summary>
    public class MachineData : UserControl
    {
        private readonly Label _lblTitle = new Label();
        private readonly Button _cmdClear = new Button();
        private readonly TextBox _txtManuf = new TextBox();
        private readonly TextBox _txtModelType = new TextBox();
        private readonly TextBox _txtMachineID = new TextBox();
        private readonly TextBox _txtApplicatorID = new TextBox();

        /// <summary>
        /// The control only reads validInfo to fill the boxes and keeps no reference to it, so
        /// edits reach a record only through GetControlData.
        /// </summary>
        public MachineData(Validation.Information validInfo = null)
        {
            BackColor = Color.White;
            BorderStyle = BorderStyle.FixedSingle;
            Font = new Font("Trebuchet MS", 12F);
            Size = new Size(583, 150);

            // The four rows get 25% each of the height left below the title, and each label gets
            // 40% of a row's width beside its 60% box.
            var table = new TableLayoutPanel { ColumnCount = 2, RowCount = 4, Dock = DockStyle.Fill };
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 40F));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 60F));
            AddRow(table, 0, "tmv_Manufacturer", _txtManuf);
            AddRow(table, 1, "tmv_TypeModel", _txtModelType);
            AddRow(table, 2, "tmv_MachineID", _txtMachineID);
            AddRow(table, 3, "tmv_ApplicatorID", _txtApplicatorID);

            _lblTitle.BackColor = Color.SteelBlue;
            _lblTitle.BorderStyle = BorderStyle.FixedSingle;
            _lblTitle.Dock = DockStyle.Top;
            _lblTitle.Font = new Font("Trebuchet MS", 9.75F, FontStyle.Bold);
            _lblTitle.ForeColor = Color.White;
            _lblTitle.Height = 33;
            _lblTitle.Text = CfmOps.RM.GetString("tmv_MachineData");
            _lblTitle.TextAlign = ContentAlignment.MiddleLeft;

            // Placed at x 505 with width 75, the button ends 3 pixels short of the 583-pixel right
            // edge; the right anchor keeps that gap when the control is resized.
            _cmdClear.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            _cmdClear.BackColor = Color.WhiteSmoke;
            _cmdClear.Font = new Font("Trebuchet MS", 8.25F);
            _cmdClear.SetBounds(505, 1, 75, 30);
            _cmdClear.Text = CfmOps.RM.GetString("MDI_Clear");
            _cmdClear.Click += OnClear;

            // Docking runs in reverse z-order, so the title, added last, takes its Top strip first
            // and the Fill table gets only the space below it.
            Controls.Add(table);
            Controls.Add(_cmdClear);
            Controls.Add(_lblTitle);
            UpdateControls(validInfo);
        }

        private static void AddRow(TableLayoutPanel table, int row, string key, TextBox text)
        {
            // Each call appends one row style, so rows must be added in order 0 to 3 to match
            // their styles.
            table.RowStyles.Add(new RowStyle(SizeType.Percent, 25F));
            table.Controls.Add(new Label
            {
                Text = CfmOps.RM.GetString(key),
                Dock = DockStyle.Fill,
                Font = new Font("Trebuchet MS", 9.75F),
                Padding = new Padding(10, 0, 0, 0),
                TextAlign = ContentAlignment.MiddleLeft
            }, 0, row);
            text.BorderStyle = BorderStyle.FixedSingle;
            text.Dock = DockStyle.Fill;
            text.Font = new Font("Trebuchet MS", 8.25F);
            table.Controls.Add(text, 1, row);
        }

        /// <summary>
        /// A null record empties the four boxes.
        /// </summary>
        public void UpdateControls(Validation.Information validInfo = null)
        {
            // A null record or a null field both give an empty box.
            _txtManuf.Text = validInfo?.Mach_Manufacturer ?? "";
            _txtModelType.Text = validInfo?.Mach_ModelType ?? "";
            _txtMachineID.Text = validInfo?.Mach_ID ?? "";
            _txtApplicatorID.Text = validInfo?.Mach_Applicator_ID ?? "";
        }

        /// <summary>
        /// Copies the four boxes into the record; a null record is ignored.
        /// </summary>
        public void GetControlData(Validation.Information validInfo)
        {
            if (validInfo != null)
            {
                validInfo.Mach_Manufacturer = _txtManuf.Text;
                validInfo.Mach_ModelType = _txtModelType.Text;
                validInfo.Mach_ID = _txtMachineID.Text;
                validInfo.Mach_Applicator_ID = _txtApplicatorID.Text;
            }
        }

        private void OnClear(object sender, EventArgs e)
        {
            // The record loaded last keeps its values until GetControlData copies these empty
            // boxes into it.
            UpdateControls(null);
        }
    }
}
