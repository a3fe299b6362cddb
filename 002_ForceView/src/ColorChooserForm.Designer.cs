namespace ForceView
{
    partial class ColorChooserForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label _lblProperty;
        private System.Windows.Forms.ListBox _lbcurve;
        private System.Windows.Forms.Button _btnCurve;
        private System.Windows.Forms.Button _btnTrends;
        private System.Windows.Forms.Label _lblPropertyTrend;
        private System.Windows.Forms.ListBox _lbtrends;
        private System.Windows.Forms.Button _btnCancel;
        private System.Windows.Forms.Button _btnOK;
        private System.Windows.Forms.ColorDialog _colordialog;
        private System.Windows.Forms.RadioButton _rdoVR;
        private System.Windows.Forms.RadioButton _rdoPeak;
        private System.Windows.Forms.RadioButton _rdoHR;
        private System.Windows.Forms.Button _btnInvertAll;
        private System.Windows.Forms.TabPage _tpCurve;
        private System.Windows.Forms.TabPage _tpThumb;
        private System.Windows.Forms.TabPage _tpTrends;
        private System.Windows.Forms.Label _lblPropertyThumb;
        private System.Windows.Forms.Button _btnThumb;
        private System.Windows.Forms.ListBox _lbthumb;
        private System.Windows.Forms.ToolStripButton _tsExport;
        private System.Windows.Forms.ToolStripButton _tsImport;
        private System.Windows.Forms.ToolStripDropDownButton _tsDefaults;
        private System.Windows.Forms.ToolStripMenuItem _tsDefaultsDark;
        private System.Windows.Forms.ToolStripMenuItem _tsDefaultsLight;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this._tpCurve = new System.Windows.Forms.TabPage();
            this._btnCurve = new System.Windows.Forms.Button();
            this._lblProperty = new System.Windows.Forms.Label();
            this._lbcurve = new System.Windows.Forms.ListBox();
            this._tpThumb = new System.Windows.Forms.TabPage();
            this._btnThumb = new System.Windows.Forms.Button();
            this._lbthumb = new System.Windows.Forms.ListBox();
            this._lblPropertyThumb = new System.Windows.Forms.Label();
            this._tpTrends = new System.Windows.Forms.TabPage();
            this._lblPropertyTrend = new System.Windows.Forms.Label();
            this._rdoVR = new System.Windows.Forms.RadioButton();
            this._rdoPeak = new System.Windows.Forms.RadioButton();
            this._rdoHR = new System.Windows.Forms.RadioButton();
            this._lbtrends = new System.Windows.Forms.ListBox();
            this._btnTrends = new System.Windows.Forms.Button();
            this._tsImport = new System.Windows.Forms.ToolStripButton();
            this._tsExport = new System.Windows.Forms.ToolStripButton();
            this._tsDefaults = new System.Windows.Forms.ToolStripDropDownButton();
            this._tsDefaultsDark = new System.Windows.Forms.ToolStripMenuItem();
            this._tsDefaultsLight = new System.Windows.Forms.ToolStripMenuItem();
            this._colordialog = new System.Windows.Forms.ColorDialog();
            this._btnInvertAll = new System.Windows.Forms.Button();
            this._btnOK = new System.Windows.Forms.Button();
            this._btnCancel = new System.Windows.Forms.Button();
            System.Windows.Forms.TabControl tabControl = new System.Windows.Forms.TabControl();
            System.Windows.Forms.ToolStrip toolbar = new System.Windows.Forms.ToolStrip();
            System.Windows.Forms.ToolStripSeparator toolsep = new System.Windows.Forms.ToolStripSeparator();
            tabControl.SuspendLayout();
            this._tpCurve.SuspendLayout();
            this._tpThumb.SuspendLayout();
            this._tpTrends.SuspendLayout();
            toolbar.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            tabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            tabControl.Controls.Add(this._tpCurve);
            tabControl.Controls.Add(this._tpThumb);
            tabControl.Controls.Add(this._tpTrends);
            tabControl.Location = new System.Drawing.Point(12, 28);
            tabControl.Name = "tabControl";
            tabControl.SelectedIndex = 0;
            tabControl.Size = new System.Drawing.Size(458, 370);
            tabControl.TabIndex = 6;
            // 
            // _tpCurve
            // 
            this._tpCurve.Controls.Add(this._btnCurve);
            this._tpCurve.Controls.Add(this._lblProperty);
            this._tpCurve.Controls.Add(this._lbcurve);
            this._tpCurve.Location = new System.Drawing.Point(4, 27);
            this._tpCurve.Name = "_tpCurve";
            this._tpCurve.Padding = new System.Windows.Forms.Padding(3);
            this._tpCurve.Size = new System.Drawing.Size(450, 339);
            this._tpCurve.TabIndex = 0;
            this._tpCurve.Text = "Curve";
            this._tpCurve.UseVisualStyleBackColor = true;
            // 
            // _btnCurve
            // 
            this._btnCurve.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._btnCurve.Image = global::ForceView.Properties.Resources.rainbow;
            this._btnCurve.Location = new System.Drawing.Point(6, 6);
            this._btnCurve.Name = "_btnCurve";
            this._btnCurve.Size = new System.Drawing.Size(438, 55);
            this._btnCurve.TabIndex = 2;
            this._btnCurve.UseVisualStyleBackColor = false;
            this._btnCurve.Click += new System.EventHandler(this.OnCurveColor);
            // 
            // _lblProperty
            // 
            this._lblProperty.AutoSize = true;
            this._lblProperty.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblProperty.Location = new System.Drawing.Point(6, 64);
            this._lblProperty.Name = "_lblProperty";
            this._lblProperty.Size = new System.Drawing.Size(62, 18);
            this._lblProperty.TabIndex = 1;
            this._lblProperty.Text = "Property:";
            // 
            // _lbcurve
            // 
            this._lbcurve.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._lbcurve.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lbcurve.FormattingEnabled = true;
            this._lbcurve.ItemHeight = 18;
            this._lbcurve.Location = new System.Drawing.Point(6, 85);
            this._lbcurve.Name = "_lbcurve";
            this._lbcurve.Size = new System.Drawing.Size(438, 220);
            this._lbcurve.TabIndex = 0;
            // 
            // _tpThumb
            // 
            this._tpThumb.Controls.Add(this._btnThumb);
            this._tpThumb.Controls.Add(this._lbthumb);
            this._tpThumb.Controls.Add(this._lblPropertyThumb);
            this._tpThumb.Location = new System.Drawing.Point(4, 27);
            this._tpThumb.Name = "_tpThumb";
            this._tpThumb.Padding = new System.Windows.Forms.Padding(3);
            this._tpThumb.Size = new System.Drawing.Size(450, 339);
            this._tpThumb.TabIndex = 1;
            this._tpThumb.Text = "Thumbnails";
            this._tpThumb.UseVisualStyleBackColor = true;
            // 
            // _btnThumb
            // 
            this._btnThumb.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._btnThumb.Image = global::ForceView.Properties.Resources.rainbow;
            this._btnThumb.Location = new System.Drawing.Point(6, 6);
            this._btnThumb.Name = "_btnThumb";
            this._btnThumb.Size = new System.Drawing.Size(438, 55);
            this._btnThumb.TabIndex = 4;
            this._btnThumb.UseVisualStyleBackColor = false;
            this._btnThumb.Click += new System.EventHandler(this.OnThumbColor);
            // 
            // _lbthumb
            // 
            this._lbthumb.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._lbthumb.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lbthumb.FormattingEnabled = true;
            this._lbthumb.ItemHeight = 18;
            this._lbthumb.Location = new System.Drawing.Point(6, 85);
            this._lbthumb.Name = "_lbthumb";
            this._lbthumb.Size = new System.Drawing.Size(438, 238);
            this._lbthumb.TabIndex = 3;
            // 
            // _lblPropertyThumb
            // 
            this._lblPropertyThumb.AutoSize = true;
            this._lblPropertyThumb.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblPropertyThumb.Location = new System.Drawing.Point(6, 64);
            this._lblPropertyThumb.Name = "_lblPropertyThumb";
            this._lblPropertyThumb.Size = new System.Drawing.Size(62, 18);
            this._lblPropertyThumb.TabIndex = 2;
            this._lblPropertyThumb.Text = "Property:";
            // 
            // _tpTrends
            // 
            this._tpTrends.Controls.Add(this._lblPropertyTrend);
            this._tpTrends.Controls.Add(this._rdoVR);
            this._tpTrends.Controls.Add(this._rdoPeak);
            this._tpTrends.Controls.Add(this._rdoHR);
            this._tpTrends.Controls.Add(this._lbtrends);
            this._tpTrends.Controls.Add(this._btnTrends);
            this._tpTrends.Location = new System.Drawing.Point(4, 27);
            this._tpTrends.Name = "_tpTrends";
            this._tpTrends.Size = new System.Drawing.Size(450, 339);
            this._tpTrends.TabIndex = 2;
            this._tpTrends.Text = "Trends";
            this._tpTrends.UseVisualStyleBackColor = true;
            // 
            // _lblPropertyTrend
            // 
            this._lblPropertyTrend.AutoSize = true;
            this._lblPropertyTrend.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblPropertyTrend.Location = new System.Drawing.Point(6, 64);
            this._lblPropertyTrend.Name = "_lblPropertyTrend";
            this._lblPropertyTrend.Size = new System.Drawing.Size(62, 18);
            this._lblPropertyTrend.TabIndex = 1;
            this._lblPropertyTrend.Text = "Property:";
            // 
            // _rdoVR
            // 
            this._rdoVR.AutoSize = true;
            this._rdoVR.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._rdoVR.Location = new System.Drawing.Point(333, 62);
            this._rdoVR.Name = "_rdoVR";
            this._rdoVR.Size = new System.Drawing.Size(78, 22);
            this._rdoVR.TabIndex = 5;
            this._rdoVR.Text = "V-Region";
            this._rdoVR.UseVisualStyleBackColor = true;
            this._rdoVR.CheckedChanged += new System.EventHandler(this.OnCheckChanged);
            // 
            // _rdoPeak
            // 
            this._rdoPeak.AutoSize = true;
            this._rdoPeak.Checked = true;
            this._rdoPeak.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._rdoPeak.Location = new System.Drawing.Point(140, 62);
            this._rdoPeak.Name = "_rdoPeak";
            this._rdoPeak.Size = new System.Drawing.Size(54, 22);
            this._rdoPeak.TabIndex = 4;
            this._rdoPeak.TabStop = true;
            this._rdoPeak.Text = "Peak";
            this._rdoPeak.UseVisualStyleBackColor = true;
            this._rdoPeak.CheckedChanged += new System.EventHandler(this.OnCheckChanged);
            // 
            // _rdoHR
            // 
            this._rdoHR.AutoSize = true;
            this._rdoHR.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._rdoHR.Location = new System.Drawing.Point(228, 62);
            this._rdoHR.Name = "_rdoHR";
            this._rdoHR.Size = new System.Drawing.Size(80, 22);
            this._rdoHR.TabIndex = 3;
            this._rdoHR.Text = "H-Region";
            this._rdoHR.UseVisualStyleBackColor = true;
            this._rdoHR.CheckedChanged += new System.EventHandler(this.OnCheckChanged);
            // 
            // _lbtrends
            // 
            this._lbtrends.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._lbtrends.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lbtrends.FormattingEnabled = true;
            this._lbtrends.ItemHeight = 18;
            this._lbtrends.Location = new System.Drawing.Point(6, 85);
            this._lbtrends.Name = "_lbtrends";
            this._lbtrends.Size = new System.Drawing.Size(438, 238);
            this._lbtrends.TabIndex = 0;
            // 
            // _btnTrends
            // 
            this._btnTrends.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._btnTrends.Image = global::ForceView.Properties.Resources.rainbow;
            this._btnTrends.Location = new System.Drawing.Point(6, 6);
            this._btnTrends.Name = "_btnTrends";
            this._btnTrends.Size = new System.Drawing.Size(438, 55);
            this._btnTrends.TabIndex = 2;
            this._btnTrends.UseVisualStyleBackColor = false;
            this._btnTrends.Click += new System.EventHandler(this.OnTrendsColor);
            // 
            // toolbar
            // 
            toolbar.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            toolbar.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            toolbar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._tsImport,
            this._tsExport,
            toolsep,
            this._tsDefaults});
            toolbar.Location = new System.Drawing.Point(0, 0);
            toolbar.Name = "toolstrip";
            toolbar.Size = new System.Drawing.Size(482, 25);
            toolbar.TabIndex = 7;
            toolbar.Text = "toolStrip1";
            // 
            // _tsImport
            // 
            this._tsImport.Image = global::ForceView.Properties.Resources.arrow_down;
            this._tsImport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._tsImport.Name = "_tsImport";
            this._tsImport.Size = new System.Drawing.Size(86, 22);
            this._tsImport.Text = "Import ...";
            this._tsImport.Click += new System.EventHandler(this.OnImport);
            // 
            // _tsExport
            // 
            this._tsExport.Image = global::ForceView.Properties.Resources.arrow_up;
            this._tsExport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._tsExport.Name = "_tsExport";
            this._tsExport.Size = new System.Drawing.Size(85, 22);
            this._tsExport.Text = "Export ...";
            this._tsExport.Click += new System.EventHandler(this.OnExport);
            // 
            // toolsep
            // 
            toolsep.Name = "toolsep";
            toolsep.Size = new System.Drawing.Size(6, 25);
            // 
            // _tsDefaults
            // 
            this._tsDefaults.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._tsDefaultsDark,
            this._tsDefaultsLight});
            this._tsDefaults.Image = global::ForceView.Properties.Resources.arrow_refresh;
            this._tsDefaults.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._tsDefaults.Name = "_tsDefaults";
            this._tsDefaults.Size = new System.Drawing.Size(85, 22);
            this._tsDefaults.Text = "Defaults";
            // 
            // _tsDefaultsDark
            // 
            this._tsDefaultsDark.Name = "_tsDefaultsDark";
            this._tsDefaultsDark.Size = new System.Drawing.Size(152, 22);
            this._tsDefaultsDark.Text = "Dark";
            this._tsDefaultsDark.Click += new System.EventHandler(this.OnDefaultsDark);
            // 
            // _tsDefaultsLight
            // 
            this._tsDefaultsLight.Name = "_tsDefaultsLight";
            this._tsDefaultsLight.Size = new System.Drawing.Size(152, 22);
            this._tsDefaultsLight.Text = "Light";
            this._tsDefaultsLight.Click += new System.EventHandler(this.OnDefaultsLight);
            // 
            // _btnInvertAll
            // 
            this._btnInvertAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._btnInvertAll.Image = global::ForceView.Properties.Resources.palette;
            this._btnInvertAll.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._btnInvertAll.Location = new System.Drawing.Point(12, 404);
            this._btnInvertAll.Name = "_btnInvertAll";
            this._btnInvertAll.Size = new System.Drawing.Size(110, 31);
            this._btnInvertAll.TabIndex = 5;
            this._btnInvertAll.Text = "Invert All";
            this._btnInvertAll.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._btnInvertAll.UseVisualStyleBackColor = true;
            this._btnInvertAll.Click += new System.EventHandler(this.OnInvertAll);
            // 
            // _btnOK
            // 
            this._btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._btnOK.Image = global::ForceView.Properties.Resources.tick;
            this._btnOK.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._btnOK.Location = new System.Drawing.Point(244, 404);
            this._btnOK.Name = "_btnOK";
            this._btnOK.Size = new System.Drawing.Size(110, 31);
            this._btnOK.TabIndex = 3;
            this._btnOK.Text = "Apply";
            this._btnOK.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._btnOK.UseVisualStyleBackColor = true;
            this._btnOK.Click += new System.EventHandler(this.OnOK);
            // 
            // _btnCancel
            // 
            this._btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._btnCancel.Image = global::ForceView.Properties.Resources.cross;
            this._btnCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._btnCancel.Location = new System.Drawing.Point(360, 404);
            this._btnCancel.Name = "_btnCancel";
            this._btnCancel.Size = new System.Drawing.Size(110, 31);
            this._btnCancel.TabIndex = 2;
            this._btnCancel.Text = "Cancel";
            this._btnCancel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this._btnCancel.UseVisualStyleBackColor = true;
            this._btnCancel.Click += new System.EventHandler(this._btnCancel_Click);
            // 
            // ColorChooserForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this._btnCancel;
            this.ClientSize = new System.Drawing.Size(482, 447);
            this.Controls.Add(toolbar);
            this.Controls.Add(tabControl);
            this.Controls.Add(this._btnInvertAll);
            this.Controls.Add(this._btnOK);
            this.Controls.Add(this._btnCancel);
            this.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "ColorChooserForm";
            this.Text = "Color Chooser";
            tabControl.ResumeLayout(false);
            this._tpCurve.ResumeLayout(false);
            this._tpCurve.PerformLayout();
            this._tpThumb.ResumeLayout(false);
            this._tpThumb.PerformLayout();
            this._tpTrends.ResumeLayout(false);
            this._tpTrends.PerformLayout();
            toolbar.ResumeLayout(false);
            toolbar.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
