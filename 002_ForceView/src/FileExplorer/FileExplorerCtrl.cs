/*
 * Lets the user browse folders in a tree and lists the files of the chosen folder whose extension
 * equals ExtensionFilter. On load the tree gets one node per drive, or one per root folder when
 * not on Windows. Selecting a node loads its child folders, lists its files, updates the status
 * bar, stores the folder path in SelectedPath and raises FileSelected with false. Selecting list
 * items raises FileSelected with true, and the host reads the chosen full paths through
 * GetSelectedFiles.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace FileExplorer
{
	public partial class FileExplorerCtrl : UserControl
    {
        private Int32 _directories;
        private Int32 _files;

        public string SelectedPath { get; set; }
        public string DefaultHomePath { get; set; }
        public string ExtensionFilter { get; set; }

		public event EventHandler<bool> FileSelected;

        public FileExplorerCtrl()
        {
            InitializeComponent();
        }

        private void OnLoadCtrl(object sender, EventArgs e)
        {
			// add the drives into the treeView (on Linux, which has none, the root's folders)
			String[] strDrives = Path.DirectorySeparatorChar == '\\' ? Environment.GetLogicalDrives() : Directory.GetDirectories("/");

			_treeView.BeginUpdate();
			foreach (String st in strDrives)
				{
					// "C:\" becomes "C:", so child FullPath joins as "C:\Users" with the tree's
					// separator instead of doubling the backslash; "/tmp" (Linux) stays as it is.
					TreeNode tnDrive = new TreeNode(st.TrimEnd('\\'));
					// Matches on the untrimmed name, so "C:\" gets image 1 and becomes the tree's
					// selected node; other names, including Linux folders, use image 3.
					switch (st)
					{
						case "A:\\":
							tnDrive.SelectedImageIndex = 0;
							tnDrive.ImageIndex = 0;
							break;

						case "C:\\":
							_treeView.SelectedNode = tnDrive;
							tnDrive.SelectedImageIndex = 1;
							tnDrive.ImageIndex = 1;
							break;

						case "D:\\":
							tnDrive.SelectedImageIndex = 2;
							tnDrive.ImageIndex = 2;
							break;

						default:
							tnDrive.SelectedImageIndex = 3;
							tnDrive.ImageIndex = 3;
							break;
					}

					_treeView.Nodes.Add(tnDrive);
				}
			_treeView.EndUpdate();

        }
        #region Public Functions
        public void SetCurrentPath(String path)
		{

		}


		internal String[] GetSelectedFiles()
		{
			List<String> selectedFilesList = new List<String>();

			foreach (ListViewItem sel in _listView.SelectedItems)
			{
				if (sel.Tag != null)
				{
					// Tag holds the full path set in AddFiles, while the item text is only the
					// file name without its extension.
					selectedFilesList.Add(sel.Tag.ToString() );
				}
			}
			
			return selectedFilesList.ToArray();
		}

		internal void RefreshSelFolder()
		{
			// Only the file list is rebuilt; subfolders and the status-bar counts stay as they
			// were, and false tells listeners that no file is chosen.
			AddFiles(SelectedPath);
		    FileSelected?.Invoke(_listView, false);
		}

		internal void HighlightSelectedFile(String [] selFiles)
		{
			_listView.Focus();                     

			for (int index = 0; index < selFiles.Length; index++)
			{
				foreach (ListViewItem itm in _listView.Items)
				{
					// Compares against the item text, which is the file name without its
					// extension; the first match for each name is selected and any earlier
					// selections are kept.
					if (selFiles[index].Equals(itm.Text))
					{
						itm.Selected = true;
						break;
					}
				}

			}
		}
        #endregion
        #region Private Functions

        private void AddDirectories(TreeNode tnSubNode)
		{
			_treeView.BeginUpdate();
			_directories = 0;

			//add the direcories
			try
				{
					DirectoryInfo di;

                String strDirect;
				// Drive nodes use images 0 to 3 and folders use 11 or 12, so a value below 11
				// means a drive, whose trimmed path "C:" needs the separator put back.
				if (tnSubNode.SelectedImageIndex < 11 )
					{
						// Condition added because drive "C://" was getting repeated.
                    strDirect = tnSubNode.FullPath + "\\";
						di = new DirectoryInfo(strDirect);
					}
				else
					{
                    strDirect = tnSubNode.FullPath;
						di = new DirectoryInfo(strDirect);
					}
				DirectoryInfo[] diSubDir = di.GetDirectories();
				// Old children are cleared only after listing succeeds, so a folder whose listing
				// throws keeps its previous nodes and the error is ignored.
				tnSubNode.Nodes.Clear();             
				foreach (DirectoryInfo dirinfo in diSubDir)
				{
					_directories++;
					TreeNode tn = new TreeNode(dirinfo.Name);
					tn.ImageIndex = 11;
					tn.SelectedImageIndex = 12;
					tnSubNode.Nodes.Add(tn);
				}

			}
			catch
			{

			}

			_treeView.EndUpdate();
		}

		private void AddFiles(String strPath)
		{
			_listView.BeginUpdate();
			_listView.Items.Clear();
			//add the files into listView
			_files = 0;
			try
				{
					String strFile;
					DirectoryInfo di = new DirectoryInfo(strPath + "\\");
					foreach (FileInfo fi in di.GetFiles())
					{
						string filename = System.IO.Path.GetFileNameWithoutExtension(fi.Name);
						string extension = System.IO.Path.GetExtension(fi.Name);

						// Extensions are compared with their dot and without regard to case, so a
						// filter of ".CSV" matches "data.csv"; GetExtension returns only the last
						// extension.
						if (ExtensionFilter.ToLower() == extension.ToLower())
						{
							_files++;

							strFile = fi.LastWriteTime.ToString("g");

							ListViewItem lvItem = new ListViewItem(filename);
							lvItem.SubItems.Add(strFile);
							lvItem.Tag = fi.FullName;
							_listView.Items.Add(lvItem);
						}

					}
			} catch (Exception ex)
				{
					// On failure, the files listed so far stay in the list and the exception text
					// is shown; OnAfterSelect then overwrites it with the counts.
					_statusBar.Text = ex.ToString();
				}

			_listView.EndUpdate();
		}
        #endregion

        private void OnAfterSelect(object sender, TreeViewEventArgs e)
        {

            AddDirectories(e.Node);
            _treeView.SelectedNode.Expand();
            AddFiles(e.Node.FullPath);

            //Make the status bar print out the Number of Files found
            _statusBar.Text = _directories + " Folder(s)  " + _files + " File(s)";
            _listView.SelectedItems.Clear();
            
            // drive roots come without a separator after the colon
            SelectedPath = e.Node.FullPath;
            // For example, "C:" becomes "C:\", while "C:\Users" already has the separator and is
            // kept as it is.
            if (SelectedPath.Contains(':') && !SelectedPath.Contains(@":\"))
            {
                SelectedPath = SelectedPath.Replace(":", @":\");
            }

            FileSelected?.Invoke(_listView, false);

        }

        private void OnItemActivate(object sender, EventArgs e)
        {
            try
            {
                String path = _treeView.SelectedNode.FullPath;
                String filename = _listView.FocusedItem.Text;
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.ToString());
            }
        }

        private void OnSelectedIndexChanged(object sender, EventArgs e)
        {
            ListView lv1 = (sender as ListView);
            if (lv1 != null)
            {
                FileSelected?.Invoke(lv1, true);
            }
        }
    }
}
