/*
 * Shows every protocol response held in a device model, and in each of its channels, as its own
 * tab listing parameter and value pairs. Reflect clears the tabs and queues the work on a
 * thread-pool thread. For each non-null response, AddResponse builds a tab on the UI thread
 * through Invoke, and ReflectProtocol then posts the rows to it. Export writes the selected tab's
 * rows to a comma-separated file.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

using Talrenix.Cfm.Library;
using Talrenix.Cfm.Protocol;

using ThreadStart = System.Threading.ThreadStart;
using ThreadPool = System.Threading.ThreadPool;

namespace Talrenix.Cfm.Controls
{
	public partial class DebugControl : UserControl
	{
		/// <summary>
		/// Read once per type, and every public field is tried; values that are not IResponse come
		/// out null from the `as` cast and are skipped.
		/// </summary>
		private static readonly FieldInfo[] ModelMemoryFields = typeof(CfmMemory).GetFields();

		/// <summary>
		/// Same as the fields above, but read from the properties of each channel's memory.
		/// </summary>
		private static readonly PropertyInfo[] ChannelMemoryProperties = typeof(ChannelMemory).GetProperties();

		/// <summary>
		/// Kept so that Refresh can run Reflect again on the same model.
		/// </summary>
		private CfmDeviceModel _model;

		/// <summary>
		/// Constructor
		/// </summary>
		public DebugControl()
		{
			InitializeComponent();
			// Close stays disabled until the first reflection has finished queuing its tabs (see
			// the BeginInvoke in Reflect).
			_btnClose.Enabled = false;
			_btnClose.Click += (a, b) => { Dispose(); };
			_btnRefresh.Click += (a, b) => { if (_model != null) { Reflect(_model); } };
		}

		/// <summary>
		/// Reflect the model
		/// </summary>
		/// <param name="model">CfmDeviceModel</param>
		public void Reflect(CfmDeviceModel model)
		{
			_model = model;
			_btnRefresh.Enabled = false;
			_tabControl.TabPages.Clear();

			// The worker reads the captured model parameter, not _model.
			ThreadPool.QueueUserWorkItem(a =>
			{
				foreach (FieldInfo f in DebugControl.ModelMemoryFields)
				{
					AddResponse(f.GetValue(model.Memory) as IResponse, "");
				}

				foreach (CfmChannel channel in model.Channels)
				{
					foreach (PropertyInfo p in DebugControl.ChannelMemoryProperties)
					{
						// The suffix keeps tabs apart for the same command on different channels,
						// so channel 2 gives a tab titled Command + ":2".
						AddResponse(p.GetValue(channel.Memory, null) as IResponse, ":" + channel.Number);
					}
				}
				// Runs once every AddResponse call has returned, which turns both buttons back on.
				BeginInvoke((ThreadStart)(() => 
				{
					_btnClose.Enabled = true;
					_btnRefresh.Enabled = true;
				}));
			});
		}

		/// <summary>
		/// Add a response to the tab list
		/// </summary>
		private void AddResponse(IResponse r, string txtSuffix)
		{
			if (r != null)
			{
				ListView lv = null;
				// Invoke blocks the worker until the tab exists, so lv has been set before
				// ReflectProtocol uses it.
				Invoke((ThreadStart)(()=> 
					{
						TabPage tp = new TabPage();
						lv = GetListView();
						lv.Dock = DockStyle.Fill;
						tp.Text = r.Command + txtSuffix;
						tp.Controls.Add(lv);
						tp.Parent = _tabControl;
					}));
				ReflectProtocol(lv, r);
			}
		}

		/// <summary>
		/// Get a fresh list view
		/// </summary>
		/// <returns>ListView</returns>
		private ListView GetListView()
		{
			return new ListView()
			{
				Font = new Font("Tahoma", 7f, FontStyle.Regular),
				View = View.Details,
				Size = new Size(_tabControl.Width, _tabControl.Height - 20),
				Columns = { { "Parameter", 100, HorizontalAlignment.Left }, { "Value", 120, HorizontalAlignment.Left } }
			};
		}

		/// <summary>
		/// Reflect the model from a telegram
		/// </summary>
		private static void ReflectProtocol(ListView lv, IResponse iresponse)
		{
			Dictionary<string, string> list;
			try
			{
				// The extraction runs on the worker thread, and only adding the rows is posted to
				// the list view's UI thread.
				list = Reflector.Extract(iresponse, false);
				lv.BeginInvoke((ThreadStart)(() =>
				{
					// Redrawing is suspended while the rows are added, and they are added in the
					// order the dictionary enumerates them.
					lv.BeginUpdate();
					foreach (KeyValuePair<string, string> kvp in list)
					{
						lv.Items.Add(new ListViewItem(new string[] { kvp.Key, kvp.Value }));
					}
					lv.EndUpdate();
				}));
			}
			catch { }
		}

		/// <summary>
		/// The user clicked the export button
		/// </summary>
		private void OnExport(object sender, EventArgs e)
		{
			using (SaveFileDialog sfd = new SaveFileDialog())
			{
				sfd.Filter = "Comma Seperated Value|*.csv";
				if (sfd.ShowDialog() == DialogResult.OK)
				{
					// Takes the first control of the selected tab, which AddResponse makes the
					// list view.
					ListView lv = _tabControl.SelectedIndex >= 0 ? _tabControl.TabPages[(_tabControl.SelectedIndex)].Controls[0] as ListView : null;
					if (lv != null)
					{
						StreamWriter sw = new StreamWriter(sfd.FileName);
						foreach (ListViewItem lvi in lv.Items)
						{
							for (int i = 0; i < lvi.SubItems.Count; i++)
							{
								ListViewItem.ListViewSubItem lvsi = lvi.SubItems[i];
								sw.Write(lvsi.Text);
								// Commas go only between columns, and the text is written as it
								// is, so one row might read "Name,5".
								if (i < lvi.SubItems.Count - 1) { sw.Write(","); }
							}
							sw.WriteLine();
						}
						sw.Close();
					}
				} // if DialogResult.OK
			} // using
			MessageBox.Show("No cows were harmed in the export process.");
		}
	}
}
