namespace ForceView
{
    partial class LogChannelControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            _counterGraphicsCtrl1.Dispose();
            _channel.CurveImage.Decorators -= Talrenix.Cfm.Imaging.CurveDecorators.DrawGraphBoundary;
            DisposeBackgroundWorker();
            Talrenix.Cfm.Library.CfmOps.DisposeProgressForm();

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            _tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            System.Windows.Forms.Panel panel2 = new System.Windows.Forms.Panel();
            _cboClass = new System.Windows.Forms.ComboBox();
            _lblFirmware = new System.Windows.Forms.Label();
            _lblDateTime = new System.Windows.Forms.Label();
            _btnSet = new System.Windows.Forms.Button();
            _lblLogCount = new System.Windows.Forms.Label();
            _lblProfile = new System.Windows.Forms.Label();
            _lblComment = new System.Windows.Forms.Label();
            _txtComment = new System.Windows.Forms.TextBox();
            _btnGotoEntry = new System.Windows.Forms.Button();
            panel1 = new System.Windows.Forms.Panel();
            _hScroll = new System.Windows.Forms.HScrollBar();
            _cmdNext = new System.Windows.Forms.Button();
            _cmdLast = new System.Windows.Forms.Button();
            _cmdPrev = new System.Windows.Forms.Button();
            _cmdFirst = new System.Windows.Forms.Button();
            _tableLayoutPanel.SuspendLayout();
            panel2.SuspendLayout();
            panel1.SuspendLayout();
            SuspendLayout();
            // 
            // _tableLayoutPanel
            // 
            _tableLayoutPanel.BackColor = System.Drawing.Color.White;
            _tableLayoutPanel.ColumnCount = 2;
            _tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            _tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            _tableLayoutPanel.Controls.Add(_lblProfile, 1, 0);
            _tableLayoutPanel.Controls.Add(panel2, 1, 2);
            _tableLayoutPanel.Controls.Add(panel1, 0, 4);
            _tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            _tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            _tableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            _tableLayoutPanel.Name = "_tableLayoutPanel";
            _tableLayoutPanel.RowCount = 5;
            _tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            _tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 72.72727F));
            _tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 151F));
            _tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 27.27273F));
            _tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 29F));
            _tableLayoutPanel.Size = new System.Drawing.Size(800, 600);
            _tableLayoutPanel.TabIndex = 9;
            // 
            // panel2
            // 
            panel2.Controls.Add(_cboClass);
            panel2.Controls.Add(_lblFirmware);
            panel2.Controls.Add(_lblDateTime);
            panel2.Controls.Add(_btnSet);
            panel2.Controls.Add(_lblLogCount);
            panel2.Controls.Add(_lblComment);
            panel2.Controls.Add(_txtComment);
            panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            panel2.Location = new System.Drawing.Point(400, 313);
            panel2.Margin = new System.Windows.Forms.Padding(0);
            panel2.Name = "panel2";
            panel2.Size = new System.Drawing.Size(400, 151);
            panel2.TabIndex = 0;
            // 
            // _cboClass
            // 
            _cboClass.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            _cboClass.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            _cboClass.FormattingEnabled = true;
            _cboClass.Location = new System.Drawing.Point(3, 122);
            _cboClass.Name = "_cboClass";
            _cboClass.Size = new System.Drawing.Size(290, 28);
            _cboClass.TabIndex = 3;
            _cboClass.SelectionChangeCommitted += OnClassIDSelectionCommitted;
            _cboClass.SelectedValueChanged += OnClassIDSelectedValueChanged;
            _cboClass.Enter += OnEnteringClassIDCbo;
            _cboClass.Leave += OnLeavingClassIDCbo;
            _cboClass.MouseLeave += OnMouseLeavingClassIDCbo;
            // 
            // _lblFirmware
            // 
            _lblFirmware.AutoSize = true;
            _lblFirmware.Font = new System.Drawing.Font("Trebuchet MS", 8.25F);
            _lblFirmware.Location = new System.Drawing.Point(208, 6);
            _lblFirmware.Name = "_lblFirmware";
            _lblFirmware.Size = new System.Drawing.Size(71, 18);
            _lblFirmware.TabIndex = 9;
            _lblFirmware.Text = "Firmware:";
            // 
            // _lblDateTime
            // 
            _lblDateTime.AutoSize = true;
            _lblDateTime.Font = new System.Drawing.Font("Trebuchet MS", 8.25F);
            _lblDateTime.Location = new System.Drawing.Point(4, 6);
            _lblDateTime.Name = "_lblDateTime";
            _lblDateTime.Size = new System.Drawing.Size(81, 18);
            _lblDateTime.TabIndex = 8;
            _lblDateTime.Text = "Timestamp:";
            // 
            // _btnSet
            // 
            _btnSet.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            _btnSet.Font = new System.Drawing.Font("Trebuchet MS", 8.25F);
            _btnSet.Image = Properties.Resources.comment_edit;
            _btnSet.Location = new System.Drawing.Point(299, 122);
            _btnSet.Name = "_btnSet";
            _btnSet.Size = new System.Drawing.Size(98, 26);
            _btnSet.TabIndex = 4;
            _btnSet.Text = "Set";
            _btnSet.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            _btnSet.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            _btnSet.UseVisualStyleBackColor = true;
            _btnSet.Click += OnSetComment;
            // 
            // _lblLogCount
            // 
            _lblLogCount.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            _lblLogCount.Font = new System.Drawing.Font("Trebuchet MS", 9.75F);
            _lblLogCount.Location = new System.Drawing.Point(226, 32);
            _lblLogCount.Name = "_lblLogCount";
            _lblLogCount.Size = new System.Drawing.Size(171, 18);
            _lblLogCount.TabIndex = 5;
            _lblLogCount.Text = "0000/0000";
            _lblLogCount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // _lblProfile
            // 
            _lblProfile.BackColor = System.Drawing.Color.LightSteelBlue;
            _lblProfile.Dock = System.Windows.Forms.DockStyle.Fill;
            _lblProfile.Font = new System.Drawing.Font("Trebuchet MS", 15.75F, System.Drawing.FontStyle.Bold);
            _lblProfile.Location = new System.Drawing.Point(403, 0);
            _lblProfile.Name = "_lblProfile";
            _lblProfile.Size = new System.Drawing.Size(394, 30);
            _lblProfile.TabIndex = 21;
            _lblProfile.Text = "No Current Part Number";
            _lblProfile.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _lblComment
            // 
            _lblComment.AutoSize = true;
            _lblComment.Font = new System.Drawing.Font("Trebuchet MS", 9.75F);
            _lblComment.Location = new System.Drawing.Point(4, 32);
            _lblComment.Name = "_lblComment";
            _lblComment.Size = new System.Drawing.Size(88, 23);
            _lblComment.TabIndex = 3;
            _lblComment.Text = "Comment:";
            // 
            // _txtComment
            // 
            _txtComment.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            _txtComment.Font = new System.Drawing.Font("Trebuchet MS", 9.75F);
            _txtComment.Location = new System.Drawing.Point(3, 50);
            _txtComment.Multiline = true;
            _txtComment.Name = "_txtComment";
            _txtComment.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            _txtComment.Size = new System.Drawing.Size(394, 68);
            _txtComment.TabIndex = 2;
            _txtComment.TextChanged += OnCommentTextChanged;
            _txtComment.Enter += OnEnteringCommentField;
            _txtComment.Leave += OnLeavingCommentField;
            _txtComment.MouseLeave += OnMouseLeavingCommentField;
            // 
            // _btnGotoEntry
            // 
            _btnGotoEntry.Dock = System.Windows.Forms.DockStyle.Right;
            _btnGotoEntry.Font = new System.Drawing.Font("Trebuchet MS", 8.25F);
            _btnGotoEntry.Image = Properties.Resources.arrow_up;
            _btnGotoEntry.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            _btnGotoEntry.Location = new System.Drawing.Point(722, 0);
            _btnGotoEntry.Name = "_btnGotoEntry";
            _btnGotoEntry.Size = new System.Drawing.Size(72, 24);
            _btnGotoEntry.TabIndex = 7;
            _btnGotoEntry.Text = "Goto";
            _btnGotoEntry.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            _btnGotoEntry.UseVisualStyleBackColor = true;
            _btnGotoEntry.Click += OnGotoEntry;
            // 
            // panel1
            // 
            _tableLayoutPanel.SetColumnSpan(panel1, 2);
            panel1.Controls.Add(_hScroll);
            panel1.Controls.Add(_cmdNext);
            panel1.Controls.Add(_cmdLast);
            panel1.Controls.Add(_btnGotoEntry);
            panel1.Controls.Add(_cmdPrev);
            panel1.Controls.Add(_cmdFirst);
            panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            panel1.Location = new System.Drawing.Point(3, 573);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(794, 24);
            panel1.TabIndex = 22;
            // 
            // _hScroll
            // 
            _hScroll.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            _hScroll.LargeChange = 1;
            _hScroll.Location = new System.Drawing.Point(117, 0);
            _hScroll.Maximum = 1;
            _hScroll.Minimum = 1;
            _hScroll.Name = "_hScroll";
            _hScroll.Size = new System.Drawing.Size(488, 24);
            _hScroll.TabIndex = 8;
            _hScroll.Value = 1;
            // 
            // _cmdNext
            // 
            _cmdNext.Dock = System.Windows.Forms.DockStyle.Right;
            _cmdNext.Image = Properties.Resources.arrow_right_skip;
            _cmdNext.Location = new System.Drawing.Point(620, 0);
            _cmdNext.Name = "_cmdNext";
            _cmdNext.Size = new System.Drawing.Size(51, 24);
            _cmdNext.TabIndex = 9;
            _cmdNext.Tag = "Next";
            _cmdNext.UseVisualStyleBackColor = true;
            _cmdNext.Click += OnNext;
            // 
            // _cmdLast
            // 
            _cmdLast.Dock = System.Windows.Forms.DockStyle.Right;
            _cmdLast.Image = Properties.Resources.arrow_skip_last;
            _cmdLast.Location = new System.Drawing.Point(671, 0);
            _cmdLast.Name = "_cmdLast";
            _cmdLast.Size = new System.Drawing.Size(51, 24);
            _cmdLast.TabIndex = 10;
            _cmdLast.Tag = "Last";
            _cmdLast.UseVisualStyleBackColor = true;
            _cmdLast.Click += OnNext;
            // 
            // _cmdPrev
            // 
            _cmdPrev.Dock = System.Windows.Forms.DockStyle.Left;
            _cmdPrev.Enabled = false;
            _cmdPrev.Image = Properties.Resources.arrow_left_skip;
            _cmdPrev.Location = new System.Drawing.Point(51, 0);
            _cmdPrev.Name = "_cmdPrev";
            _cmdPrev.Size = new System.Drawing.Size(51, 24);
            _cmdPrev.TabIndex = 11;
            _cmdPrev.Tag = "Prev";
            _cmdPrev.UseVisualStyleBackColor = true;
            _cmdPrev.Click += OnNext;
            // 
            // _cmdFirst
            // 
            _cmdFirst.Dock = System.Windows.Forms.DockStyle.Left;
            _cmdFirst.Enabled = false;
            _cmdFirst.Image = Properties.Resources.arrow_skip_first;
            _cmdFirst.Location = new System.Drawing.Point(0, 0);
            _cmdFirst.Name = "_cmdFirst";
            _cmdFirst.Size = new System.Drawing.Size(51, 24);
            _cmdFirst.TabIndex = 12;
            _cmdFirst.Tag = "First";
            _cmdFirst.UseVisualStyleBackColor = true;
            _cmdFirst.Click += OnNext;
            // 
            // LogChannelControl
            // 
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            Controls.Add(_tableLayoutPanel);
            Font = new System.Drawing.Font("Trebuchet MS", 9F);
            Name = "LogChannelControl";
            Size = new System.Drawing.Size(800, 600);
            _tableLayoutPanel.ResumeLayout(false);
            panel2.ResumeLayout(false);
            panel2.PerformLayout();
            panel1.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel _tableLayoutPanel;
        private System.Windows.Forms.Label _lblComment;
        private System.Windows.Forms.TextBox _txtComment;
        private System.Windows.Forms.Label _lblLogCount;
        private System.Windows.Forms.Button _btnSet;
        private System.Windows.Forms.Button _btnGotoEntry;
        private System.Windows.Forms.Label _lblDateTime;
        private System.Windows.Forms.ComboBox _cboClass;
        private System.Windows.Forms.Label _lblProfile;
        private System.Windows.Forms.Label _lblFirmware;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.HScrollBar _hScroll;
        private System.Windows.Forms.Button _cmdNext;
        private System.Windows.Forms.Button _cmdLast;
        private System.Windows.Forms.Button _cmdPrev;
        private System.Windows.Forms.Button _cmdFirst;
    }
}
