/*
 * Opens a fixed tool window that places one Headroom control per channel of the given device model
 * in a single row, widening the window as each control is added. The window height comes from the
 * first channel's control only, and the designer's Close button, anchored bottom-right, moves with
 * the enlarged window.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Talrenix.Cfm.Library;

namespace ForceView.Forms {
  /// <summary>
  /// FormHeadroom - Shows all channels up to their max loads
  /// </summary>
  public class FormHeadroom : Form {
    #region Data Members
    private IContainer components;
    private Button _btnCancel;
    #endregion

    #region Constructor
    /// <summary>
    /// Setup the Headroom Form
    /// </summary>
    /// <param name="model"></param>
    public FormHeadroom(CfmDeviceModel model) {
      // InitializeComponent must run first because Translate writes to _btnCancel, which only
      // exists after it.
      InitializeComponent();

      // setup language values
      Translate();

      // Despite its name, firstTime turns true once the first channel has sized the form, so every
      // later channel goes through the else branch.
      bool firstTime = false;
      int offsetX = 0;

      // draw each channel
      foreach (CfmChannel channel in model.Channels) {
        var headroomController = new ForceView.Controls.Headroom(channel);

        // first time through - need to setup form size
        if (!firstTime) {
          firstTime = true;

          Height = headroomController.Bottom + 100;
          Width = headroomController.Width + 20;
        }

        // after first pass - tidy up the form
        else {
          // Example: if the first control has Left 0 and Width 200, offsetX becomes 220, so the
          // second control is placed at Left 220 and the form grows by its width plus 20.
          Width += (headroomController.Width + 20);
          headroomController.Left = offsetX;
        }

        Controls.Add(headroomController);

        // increment next position for headroomControl
        offsetX = headroomController.Right + 20;
      }
    }
    #endregion

    #region Event Handlers
    private void OnClose(object sender, EventArgs e) {
      Close();
    }
    #endregion

    #region Private Methods
    /// <summary>
    /// Setup language values
    /// </summary>
    private void Translate() {
      _btnCancel.Text = Program.RM.GetString("CP_Cancel");
      Text = Program.RM.GetString("HR_Headroom");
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
      _btnCancel = new Button();
      SuspendLayout();

      // _btnCancel
      _btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      _btnCancel.DialogResult = DialogResult.Cancel;
      _btnCancel.Font = new Font("Trebuchet MS", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
      _btnCancel.Image = ForceView.Properties.Resources.cross;
      _btnCancel.Location = new Point(490, 316);
      _btnCancel.Margin = new Padding(3, 4, 3, 4);
      _btnCancel.Name = "_btnCancel";
      _btnCancel.Size = new Size(117, 32);
      _btnCancel.TabIndex = 10;
      _btnCancel.Text = "Close";
      _btnCancel.TextAlign = ContentAlignment.MiddleRight;
      _btnCancel.TextImageRelation = TextImageRelation.ImageBeforeText;
      _btnCancel.UseVisualStyleBackColor = true;
      _btnCancel.Click += OnClose;

      // FormHeadroom
      AutoScaleDimensions = new SizeF(6f, 13f);
      AutoScaleMode = AutoScaleMode.Font;
      CancelButton = _btnCancel;
      ClientSize = new Size(611, 361);
      Controls.Add(_btnCancel);
      FormBorderStyle = FormBorderStyle.FixedToolWindow;
      Name = "FormHeadroom";
      Text = "FormHeadroom";
      ResumeLayout(false);
    }
    #endregion
  }
}
