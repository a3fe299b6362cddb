using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ForceView
{
    partial class OverviewForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private FlowLayoutPanel _tableTiled;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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
            this._tableTiled = new System.Windows.Forms.FlowLayoutPanel();
            this.SuspendLayout();
            // 
            // _tableTiled
            // 
            this._tableTiled.Dock = System.Windows.Forms.DockStyle.Fill;
            this._tableTiled.Location = new System.Drawing.Point(0, 0);
            this._tableTiled.Margin = new System.Windows.Forms.Padding(0);
            this._tableTiled.Name = "_tableTiled";
            this._tableTiled.Size = new System.Drawing.Size(398, 234);
            this._tableTiled.TabIndex = 1;
            this._tableTiled.SizeChanged += new System.EventHandler(this._tableTiled_SizeChanged);
            // 
            // OverviewForm
            // 
            this.ClientSize = new System.Drawing.Size(398, 234);
            this.Controls.Add(this._tableTiled);
            this.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MinimumSize = new System.Drawing.Size(100, 100);
            this.Name = "OverviewForm";
            this.Text = "Overview";
            this.ResumeLayout(false);

        }

        #endregion
    }
}
