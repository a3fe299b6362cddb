/*
 * Offers starting a new file or loading one, and reports the pick through DialogResult: Yes for
 * new, No once a file is chosen, with FilePath then holding its path.
 */
using System;
using System.Windows.Forms;

using Talrenix.Cfm.Library;
using Talrenix.Cfm.Protocol;

namespace Talrenix.Cfm.TerminalValidation
{
	public partial class FormMenu : Form
	{
		public FormMenu()
		{
			InitializeComponent();
		}

		public string DirPath
		{
			get;
			set;
		}

		public string FilePath
		{
			get;
			set;
		}

		private void OnStartNew(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Yes;
		}

		private void OnLoadFIle(object sender, EventArgs e)
		{
			using (OpenFileDialog ofd = new OpenFileDialog())
			{
				ofd.InitialDirectory = DirPath;

				// Cancelling the picker sets no result, so the menu stays open.
				if (ofd.ShowDialog() == DialogResult.OK)
				{
					FilePath = ofd.FileName;
					DialogResult = DialogResult.No;
				}
			}
		}
	}
}
