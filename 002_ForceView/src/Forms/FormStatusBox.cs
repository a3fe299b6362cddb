/*
 * Shows a topmost status message with optional OK and Cancel buttons. Both buttons stay hidden
 * unless the caller passes false for hideOK or hideCancel. When the parent sits inside an MDI
 * container, the box is placed over that container; otherwise the designer's default start
 * position applies. Cancel closes the box only while Program.User.Connection is true.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Talrenix.Cfm.Library;

namespace ForceView.Forms {
  public class FormStatusBox : Form {
    #region Data Members
    private IContainer components;
    private Label _lblStatusMsg;
    private Button _btnOK;
    private Button _btnCancel;
    #endregion

    #region Public Methods
    /// <summary>
    /// Property - Stores the parent form if needed later on
    /// </summary>
    public Form Parent_Form { get; set; }
    #endregion

    #region Constructor and Destructor
    public FormStatusBox(Form parent, string statusMsg, bool hideOK = true, bool hideCancel = true) {
      InitializeComponent();

      Parent_Form = parent;

      // do position calcs only if parent has an encompassing MDI parent
      if (parent.MdiParent != null) {
        // set as manual so we control location of form
        StartPosition = FormStartPosition.Manual;

        // Centres the box horizontally on the MDI parent. For example, with Left 100, Width 1000
        // and a box Width of 630, Left is 100 + (500 - 315) = 285.
        Left = parent.MdiParent.Left + (parent.MdiParent.Width / 2 - Width / 2);
        Top = parent.MdiParent.Top + 150;
      }

      TopMost = true;
      // TopMost alone does not give the box focus, so Activate is called once the box has been
      // shown.
      Shown += FormStatusBox_Shown;

      _btnOK.Visible = !hideOK;
      _btnCancel.Visible = !hideCancel;

      _lblStatusMsg.Text = statusMsg;
    }

    protected override void Dispose(bool disposing) {
      if (disposing && components != null) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }
    #endregion

    #region UI Events
    private void FormStatusBox_Shown(object sender, EventArgs e) {
      Activate();
    }

    private void _btnOK_Click(object sender, EventArgs e) {
      DialogResult = DialogResult.OK;
    }

    private void _btnCancel_Click(object sender, EventArgs e) {
      // Without a connection the box stays open and only the unauthorized message appears.
      if (Program.User.Connection) {
        DialogResult = DialogResult.Cancel;
      } else {
        // display a message that operation was cancelled due to lack of access permissions
        CfmMessages.Unauthorized(false);
      }
    }
    #endregion

    #region Designer
    private void InitializeComponent() {
      _lblStatusMsg = new Label();
      _btnOK = new Button();
      _btnCancel = new Button();
      SuspendLayout();

      // _lblStatusMsg
      _lblStatusMsg.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      _lblStatusMsg.Font = new Font("Trebuchet MS", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
      _lblStatusMsg.Location = new Point(12, 9);
      _lblStatusMsg.Name = "_lblStatusMsg";
      _lblStatusMsg.Size = new Size(590, 70);
      _lblStatusMsg.TabIndex = 0;
      _lblStatusMsg.Text = "Waiting for LPA device to reply...";
      _lblStatusMsg.TextAlign = ContentAlignment.MiddleCenter;

      // _btnOK
      _btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      _btnOK.DialogResult = DialogResult.Cancel;
      _btnOK.FlatStyle = FlatStyle.Popup;
      _btnOK.Location = new Point(261, 89);
      _btnOK.Name = "_btnOK";
      _btnOK.Size = new Size(86, 26);
      _btnOK.TabIndex = 1;
      _btnOK.Text = "&OK";
      _btnOK.UseVisualStyleBackColor = true;
      _btnOK.Click += _btnOK_Click;

      // _btnCancel
      _btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      _btnCancel.FlatStyle = FlatStyle.Popup;
      _btnCancel.Image = ForceView.Properties.Resources.cross;
      _btnCancel.Location = new Point(516, 89);
      _btnCancel.Name = "_btnCancel";
      _btnCancel.Size = new Size(86, 26);
      _btnCancel.TabIndex = 2;
      _btnCancel.Text = "&Cancel";
      _btnCancel.TextAlign = ContentAlignment.MiddleRight;
      _btnCancel.TextImageRelation = TextImageRelation.ImageBeforeText;
      _btnCancel.UseVisualStyleBackColor = true;
      _btnCancel.Click += _btnCancel_Click;

      // FormStatusBox
      AutoScaleDimensions = new SizeF(7f, 18f);
      AutoScaleMode = AutoScaleMode.Font;
      BackColor = Color.Snow;
      CancelButton = _btnOK;
      ClientSize = new Size(614, 120);
      Controls.Add(_btnCancel);
      Controls.Add(_btnOK);
      Controls.Add(_lblStatusMsg);
      Font = new Font("Trebuchet MS", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
      FormBorderStyle = FormBorderStyle.FixedToolWindow;
      Margin = new Padding(3, 4, 3, 4);
      Name = "FormStatusBox";
      ResumeLayout(false);
    }
    #endregion
  }
}
