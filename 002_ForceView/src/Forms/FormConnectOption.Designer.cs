namespace ForceView.Forms
{
    partial class FormConnectOption
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormConnectOption));
            this._cmdCancel = new System.Windows.Forms.Button();
            this._cmdOK = new System.Windows.Forms.Button();
            this._lblPortList = new System.Windows.Forms.Label();
            this._listViewConn = new System.Windows.Forms.ListView();
            this.imageList2 = new System.Windows.Forms.ImageList(this.components);
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this._lblLpaName = new System.Windows.Forms.Label();
            this._lblUpdating = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // _cmdCancel
            // 
            this._cmdCancel.AutoSize = true;
            this._cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._cmdCancel.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this._cmdCancel.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._cmdCancel.Image = global::ForceView.Properties.Resources.cross;
            this._cmdCancel.Location = new System.Drawing.Point(253, 331);
            this._cmdCancel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this._cmdCancel.Name = "_cmdCancel";
            this._cmdCancel.Size = new System.Drawing.Size(92, 34);
            this._cmdCancel.TabIndex = 3;
            this._cmdCancel.Text = "Cancel";
            this._cmdCancel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._cmdCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this._cmdCancel.UseVisualStyleBackColor = true;
            // 
            // _cmdOK
            // 
            this._cmdOK.AutoSize = true;
            this._cmdOK.Enabled = false;
            this._cmdOK.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this._cmdOK.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._cmdOK.Image = global::ForceView.Properties.Resources.tick;
            this._cmdOK.Location = new System.Drawing.Point(155, 331);
            this._cmdOK.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this._cmdOK.Name = "_cmdOK";
            this._cmdOK.Size = new System.Drawing.Size(92, 34);
            this._cmdOK.TabIndex = 2;
            this._cmdOK.Text = "OK";
            this._cmdOK.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._cmdOK.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this._cmdOK.UseVisualStyleBackColor = true;
            this._cmdOK.Click += new System.EventHandler(this.OnOK);
            // 
            // _lblPortList
            // 
            this._lblPortList.AutoSize = true;
            this._lblPortList.Font = new System.Drawing.Font("Trebuchet MS", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblPortList.ForeColor = System.Drawing.Color.DodgerBlue;
            this._lblPortList.Location = new System.Drawing.Point(47, 78);
            this._lblPortList.Name = "_lblPortList";
            this._lblPortList.Size = new System.Drawing.Size(250, 24);
            this._lblPortList.TabIndex = 0;
            this._lblPortList.Text = "Select avaliable connection:";
            // 
            // _listViewConn
            // 
            this._listViewConn.BackColor = System.Drawing.Color.White;
            this._listViewConn.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this._listViewConn.HoverSelection = true;
            this._listViewConn.LargeImageList = this.imageList2;
            this._listViewConn.Location = new System.Drawing.Point(51, 118);
            this._listViewConn.MultiSelect = false;
            this._listViewConn.Name = "_listViewConn";
            this._listViewConn.Size = new System.Drawing.Size(340, 172);
            this._listViewConn.SmallImageList = this.imageList1;
            this._listViewConn.TabIndex = 1;
            this._listViewConn.UseCompatibleStateImageBehavior = false;
            this._listViewConn.View = System.Windows.Forms.View.Tile;
            this._listViewConn.SelectedIndexChanged += new System.EventHandler(this._listViewConn_SelectedIndexChanged);
            this._listViewConn.DoubleClick += new System.EventHandler(this._listViewConn_DoubleClick);
            this._listViewConn.KeyDown += new System.Windows.Forms.KeyEventHandler(this._listViewConn_KeyDown);
            // 
            // imageList2
            // 
            this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
            this.imageList2.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList2.Images.SetKeyName(0, "portx32.png");
            this.imageList2.Images.SetKeyName(1, "usbx32.png");
            this.imageList2.Images.SetKeyName(2, "ethernetx32.png");
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "port.png");
            this.imageList1.Images.SetKeyName(1, "usb.png");
            this.imageList1.Images.SetKeyName(2, "network_ethernet.png");
            // 
            // _lblLpaName
            // 
            this._lblLpaName.AutoSize = true;
            this._lblLpaName.Font = new System.Drawing.Font("Trebuchet MS", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblLpaName.ForeColor = System.Drawing.Color.Orange;
            this._lblLpaName.Location = new System.Drawing.Point(47, 35);
            this._lblLpaName.Name = "_lblLpaName";
            this._lblLpaName.Size = new System.Drawing.Size(89, 24);
            this._lblLpaName.TabIndex = 4;
            this._lblLpaName.Text = "LpaName";
            // 
            // _lblUpdating
            // 
            this._lblUpdating.AutoSize = true;
            this._lblUpdating.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblUpdating.ForeColor = System.Drawing.Color.DodgerBlue;
            this._lblUpdating.Location = new System.Drawing.Point(48, 293);
            this._lblUpdating.Name = "_lblUpdating";
            this._lblUpdating.Size = new System.Drawing.Size(79, 18);
            this._lblUpdating.TabIndex = 5;
            this._lblUpdating.Text = "Updating...";
            // 
            // FormConnectOption
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this._cmdCancel;
            this.ClientSize = new System.Drawing.Size(395, 378);
            this.Controls.Add(this._lblUpdating);
            this.Controls.Add(this._lblLpaName);
            this.Controls.Add(this._listViewConn);
            this.Controls.Add(this._lblPortList);
            this.Controls.Add(this._cmdOK);
            this.Controls.Add(this._cmdCancel);
            this.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormConnectOption";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion Windows Form Designer generated code

        private System.Windows.Forms.Button _cmdCancel;
        private System.Windows.Forms.Button _cmdOK;
        private System.Windows.Forms.Label _lblPortList;
        private System.Windows.Forms.ListView _listViewConn;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.ImageList imageList2;
        private System.Windows.Forms.Label _lblLpaName;
        private System.Windows.Forms.Label _lblUpdating;
    }
}
