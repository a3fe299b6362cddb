using System.ComponentModel;
using System.Resources;
using System.Windows.Forms;
using System.Drawing;

namespace ForceView
{
	partial class SplashForm
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private Container components = null;
		private Label _lblLoading;
		private Label _lblTitle;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Desgin support. Do not change
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			var resources = (new ComponentResourceManager(typeof (SplashForm)));
			_lblLoading = new Label();
			_lblTitle = new Label();
			SuspendLayout();
			// 
			// _lblLoading
			// 
			_lblLoading.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			_lblLoading.AutoSize = true;
			_lblLoading.BackColor = Color.Transparent;
			_lblLoading.Font = new Font("Trebuchet MS", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte) (0)));
			_lblLoading.ForeColor = Color.DarkOrange;
			_lblLoading.Location = new Point(12, 342);
			_lblLoading.Name = "_lblLoading";
			_lblLoading.Size = new Size(60, 18);
			_lblLoading.TabIndex = 0;
			_lblLoading.Text = "Loading ";
			// 
			// _lblTitle
			// 
			_lblTitle.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			_lblTitle.AutoSize = true;
			_lblTitle.BackColor = Color.Transparent;
			_lblTitle.Font = new Font("Impact", 27.75F, FontStyle.Bold, GraphicsUnit.Point,
			             ((byte) (0)));
			_lblTitle.ForeColor = Color.DarkOrange;
			_lblTitle.Location = new Point(316, 9);
			_lblTitle.Name = "_lblTitle";
			_lblTitle.Size = new Size(214, 45);
			_lblTitle.TabIndex = 0;
			_lblTitle.Text = "ForceView 3";

			AutoScaleDimensions = new SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			BackColor = Color.Black;
			BackgroundImage = (Image) (resources.GetObject("$this.BackgroundImage"));
			BackgroundImageLayout = ImageLayout.Stretch;
			ClientSize = new Size(542, 369);
			Controls.Add(_lblTitle);
			Controls.Add(_lblLoading);
			FormBorderStyle = FormBorderStyle.None;
			Name = "SplashForm";
			ShowIcon = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterScreen;
			Text = "SplashForm";
			ResumeLayout(false);
			PerformLayout();

		}

		#endregion
	}
}
