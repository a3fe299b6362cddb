/*
 * Shows a sorted, checkable list of LogFileList entries and lets the user tick the ones to append
 * to later. Each tick is written straight into that entry's IsSelected flag. The caller can
 * therefore read the choices from the objects it passed in, or from the list box that
 * GetFileCheckList returns, once the dialog ends with OK or Cancel.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Talrenix.Utilities;

namespace ForceView.Forms {

  /// <summary>
  /// FormLogAlert - Lists files that were written at the time of a log alert and gives the user the option to add to them
  /// later or forget about it.
  /// </summary>
  public class FormLogAlert : Form {
    #region Data Members
    private IContainer components;
    private Button _cmdOK;
    private Button _cmdCancel;
    private Label _lblLogListing;
    private CheckedListBox _chkListFiles;
    private PictureBox pictureBox1;
    #endregion

    #region Constructor
    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="fileList"></param>
    public FormLogAlert(List<LogFileList> fileList) {
      InitializeComponent();

      // The handler is attached after InitializeComponent so that _chkListFiles already exists,
      // and it keeps IsSelected in step with each tick.
      _chkListFiles.ItemCheck += OnChkListFiles_ItemCheckChanged;

      _chkListFiles.Items.AddRange(fileList.ToArray());
      
      // setup language
      _lblLogListing.Text = Program.RM.GetString("log_SelectAppend", ResourceManager.CultureInfo);
      _cmdCancel.Text = Program.RM.GetString("CP_Cancel", ResourceManager.CultureInfo);
      _cmdOK.Text = Program.RM.GetString("RD_OK", ResourceManager.CultureInfo);
    }

    /// <summary>
    /// Gets the file list with check marks
    /// </summary>
    public CheckedListBox GetFileCheckList() {
      // Returns the live control rather than a copy of its items, so the check states can still be
      // read after the dialog closes.
      return _chkListFiles;
    }
    #endregion

    #region Events
    /// <summary>
    /// Occurs when any of the check marks for a file changes
    /// </summary>
    private void OnChkListFiles_ItemCheckChanged(object sender, ItemCheckEventArgs e) {
      var clb = sender as CheckedListBox;
      if (clb != null) {
        // ItemCheck fires before the list box updates its own state, so the new state comes from
        // e.NewValue. The entry that changes is the list's current SelectedItem, not the entry at
        // e.Index.
        var file = (LogFileList)clb.SelectedItem;
        if (file != null) {
          file.IsSelected = e.NewValue == CheckState.Checked;
        }
      }
    }

    /// <summary>
    /// Occurs when OK button is clicked and it then closes the form
    /// </summary>
    private void OnOK(object sender, System.EventArgs e) {
      // Setting DialogResult on a modal dialog closes it and returns OK to the caller of
      // ShowDialog.
      DialogResult = DialogResult.OK;
    }

    /// <summary>
    /// Occurs when cancel button is clicked by user and it then closes the form
    /// </summary>
    private void OnCancel(object sender, System.EventArgs e) {
      DialogResult = DialogResult.Cancel;
    }
    #endregion

    #region Designer
    protected override void Dispose(bool disposing) {
      if (disposing && components != null) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent() {
      var resources = new ComponentResourceManager(typeof(FormLogAlert));
      _cmdOK = new Button();
      _cmdCancel = new Button();
      _lblLogListing = new Label();
      _chkListFiles = new CheckedListBox();
      pictureBox1 = new PictureBox();
      ((ISupportInitialize)pictureBox1).BeginInit();
      SuspendLayout();

      // _cmdOK
      _cmdOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      _cmdOK.AutoSize = true;
      _cmdOK.FlatAppearance.MouseOverBackColor = Color.FromArgb(255, 255, 128);
      _cmdOK.Font = new Font("Trebuchet MS", 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
      _cmdOK.Image = ForceView.Properties.Resources.tick;
      _cmdOK.Location = new Point(243, 287);
      _cmdOK.Margin = new Padding(3, 6, 3, 6);
      _cmdOK.Name = "_cmdOK";
      _cmdOK.Size = new Size(107, 36);
      _cmdOK.TabIndex = 4;
      _cmdOK.Text = "OK";
      _cmdOK.TextAlign = ContentAlignment.MiddleRight;
      _cmdOK.TextImageRelation = TextImageRelation.ImageBeforeText;
      _cmdOK.UseVisualStyleBackColor = true;
      _cmdOK.Click += OnOK;

      // _cmdCancel
      _cmdCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      _cmdCancel.AutoSize = true;
      _cmdCancel.DialogResult = DialogResult.Cancel;
      _cmdCancel.FlatAppearance.MouseOverBackColor = Color.FromArgb(255, 255, 128);
      _cmdCancel.Font = new Font("Trebuchet MS", 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
      _cmdCancel.Image = ForceView.Properties.Resources.cross;
      _cmdCancel.Location = new Point(356, 287);
      _cmdCancel.Margin = new Padding(3, 6, 3, 6);
      _cmdCancel.Name = "_cmdCancel";
      _cmdCancel.Size = new Size(107, 36);
      _cmdCancel.TabIndex = 5;
      _cmdCancel.Text = "Cancel";
      _cmdCancel.TextAlign = ContentAlignment.MiddleRight;
      _cmdCancel.TextImageRelation = TextImageRelation.ImageBeforeText;
      _cmdCancel.UseVisualStyleBackColor = true;
      _cmdCancel.Click += OnCancel;

      // _lblLogListing
      _lblLogListing.Font = new Font("Trebuchet MS", 14.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
      _lblLogListing.ForeColor = Color.DodgerBlue;
      _lblLogListing.Location = new Point(103, 32);
      _lblLogListing.Name = "_lblLogListing";
      _lblLogListing.Size = new Size(360, 43);
      _lblLogListing.TabIndex = 6;
      _lblLogListing.Text = "Select files to append later...";

      // _chkListFiles
      _chkListFiles.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      _chkListFiles.CheckOnClick = true;
      _chkListFiles.Font = new Font("Trebuchet MS", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
      _chkListFiles.FormattingEnabled = true;
      _chkListFiles.Location = new Point(26, 78);
      _chkListFiles.Name = "_chkListFiles";
      _chkListFiles.Size = new Size(437, 193);
      _chkListFiles.Sorted = true;
      _chkListFiles.TabIndex = 7;

      // pictureBox1
      pictureBox1.Image = ForceView.Properties.Resources.DataLog;
      pictureBox1.Location = new Point(26, 12);
      pictureBox1.Name = "pictureBox1";
      pictureBox1.Size = new Size(60, 60);
      pictureBox1.SizeMode = PictureBoxSizeMode.AutoSize;
      pictureBox1.TabIndex = 8;
      pictureBox1.TabStop = false;

      // FormLogAlert
      AutoScaleDimensions = new SizeF(7f, 18f);
      AutoScaleMode = AutoScaleMode.Font;
      BackColor = Color.White;
      CancelButton = _cmdCancel;
      ClientSize = new Size(475, 338);
      Controls.Add(pictureBox1);
      Controls.Add(_chkListFiles);
      Controls.Add(_lblLogListing);
      Controls.Add(_cmdOK);
      Controls.Add(_cmdCancel);
      Font = new Font("Trebuchet MS", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
      FormBorderStyle = FormBorderStyle.SizableToolWindow;
      Icon = (Icon)resources.GetObject("$this.Icon");
      Margin = new Padding(3, 4, 3, 4);
      MaximizeBox = false;
      MinimizeBox = false;
      Name = "FormLogAlert";
      StartPosition = FormStartPosition.CenterParent;
      ((ISupportInitialize)pictureBox1).EndInit();
      ResumeLayout(false);
      PerformLayout();
    }
    #endregion
  }
}
