namespace Talrenix.Cfm.TerminalValidation
{
	partial class FormMenu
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
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			label1 = new System.Windows.Forms.Label();
			pictureBox1 = new System.Windows.Forms.PictureBox();
			_cmdStartNew = new System.Windows.Forms.Button();
			_cmdLoadFile = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(pictureBox1)).BeginInit();
			SuspendLayout();
			// 
			// label1
			// 
			label1.AutoSize = true;
			label1.Font = new System.Drawing.Font("Trebuchet MS", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			label1.Location = new System.Drawing.Point(23, 36);
			label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			label1.Name = "label1";
			label1.Size = new System.Drawing.Size(212, 29);
			label1.TabIndex = 0;
			label1.Text = "Teminal Validation";
			// 
			// pictureBox1
			// 
			pictureBox1.Image = Properties.Resources.CheckList_x48;
			pictureBox1.Location = new System.Drawing.Point(272, 27);
			pictureBox1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			pictureBox1.Name = "pictureBox1";
			pictureBox1.Size = new System.Drawing.Size(55, 52);
			pictureBox1.TabIndex = 2;
			pictureBox1.TabStop = false;
			// 
			// _cmdStartNew
			// 
			_cmdStartNew.Font = new System.Drawing.Font("Trebuchet MS", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			_cmdStartNew.Location = new System.Drawing.Point(28, 110);
			_cmdStartNew.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			_cmdStartNew.Name = "_cmdStartNew";
			_cmdStartNew.Size = new System.Drawing.Size(299, 78);
			_cmdStartNew.TabIndex = 1;
			_cmdStartNew.Text = "Start A New File";
			_cmdStartNew.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			_cmdStartNew.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			_cmdStartNew.UseVisualStyleBackColor = true;
			_cmdStartNew.Click += OnStartNew;
			// 
			// _cmdLoadFile
			// 
			_cmdLoadFile.Font = new System.Drawing.Font("Trebuchet MS", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			_cmdLoadFile.Image = Properties.Resources.folder_orange;
			_cmdLoadFile.Location = new System.Drawing.Point(28, 198);
			_cmdLoadFile.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			_cmdLoadFile.Name = "_cmdLoadFile";
			_cmdLoadFile.Size = new System.Drawing.Size(299, 78);
			_cmdLoadFile.TabIndex = 1;
			_cmdLoadFile.Text = "Load Application Information";
			_cmdLoadFile.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			_cmdLoadFile.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			_cmdLoadFile.UseVisualStyleBackColor = true;
			_cmdLoadFile.Click += OnLoadFIle;
			// 
			// FormMenu
			// 
			AutoScaleDimensions = new System.Drawing.SizeF(9F, 22F);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			ClientSize = new System.Drawing.Size(359, 309);
			Controls.Add(pictureBox1);
			Controls.Add(_cmdStartNew);
			Controls.Add(_cmdLoadFile);
			Controls.Add(label1);
			Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "FormMenu";
			StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			((System.ComponentModel.ISupportInitialize)(pictureBox1)).EndInit();
			ResumeLayout(false);
			PerformLayout();

		}

		#endregion

		#region Component Designer generated code

		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button _cmdLoadFile;
		private System.Windows.Forms.Button _cmdStartNew;
		private System.Windows.Forms.PictureBox pictureBox1;

		#endregion
	}
}
