namespace FileExplorer
{
    partial class FileExplorerCtrl
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel _panExplorer;
        private System.Windows.Forms.ListView _listView;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.Splitter _splitter;
        private System.Windows.Forms.TreeView _treeView;
        private System.Windows.Forms.StatusBar _statusBar;
        private System.Windows.Forms.ImageList imageFileExp;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FileExplorerCtrl));
            this._panExplorer = new System.Windows.Forms.Panel();
            this._listView = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this._splitter = new System.Windows.Forms.Splitter();
            this._treeView = new System.Windows.Forms.TreeView();
            this.imageFileExp = new System.Windows.Forms.ImageList(this.components);
            this._statusBar = new System.Windows.Forms.StatusBar();
            this._panExplorer.SuspendLayout();
            this.SuspendLayout();
            // 
            // _panExplorer
            // 
            this._panExplorer.Controls.Add(this._listView);
            this._panExplorer.Controls.Add(this._splitter);
            this._panExplorer.Controls.Add(this._treeView);
            this._panExplorer.Controls.Add(this._statusBar);
            this._panExplorer.Dock = System.Windows.Forms.DockStyle.Fill;
            this._panExplorer.Location = new System.Drawing.Point(0, 0);
            this._panExplorer.Name = "_panExplorer";
            this._panExplorer.Size = new System.Drawing.Size(810, 515);
            this._panExplorer.TabIndex = 1;
            // 
            // _listView
            // 
            this._listView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this._listView.Dock = System.Windows.Forms.DockStyle.Fill;
            this._listView.HideSelection = false;
            this._listView.Location = new System.Drawing.Point(259, 0);
            this._listView.Name = "_listView";
            this._listView.Size = new System.Drawing.Size(551, 493);
            this._listView.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this._listView.TabIndex = 6;
            this._listView.UseCompatibleStateImageBehavior = false;
            this._listView.View = System.Windows.Forms.View.Details;
            this._listView.ItemActivate += new System.EventHandler(this.OnItemActivate);
            this._listView.SelectedIndexChanged += new System.EventHandler(this.OnSelectedIndexChanged);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Name";
            this.columnHeader1.Width = 250;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Last Modified";
            this.columnHeader2.Width = 250;
            // 
            // _splitter
            // 
            this._splitter.Location = new System.Drawing.Point(256, 0);
            this._splitter.Name = "_splitter";
            this._splitter.Size = new System.Drawing.Size(3, 493);
            this._splitter.TabIndex = 5;
            this._splitter.TabStop = false;
            // 
            // _treeView
            // 
            this._treeView.Dock = System.Windows.Forms.DockStyle.Left;
            this._treeView.HotTracking = true;
            this._treeView.ImageIndex = 0;
            this._treeView.ImageList = this.imageFileExp;
            this._treeView.Location = new System.Drawing.Point(0, 0);
            this._treeView.Name = "_treeView";
            this._treeView.SelectedImageIndex = 0;
            this._treeView.Size = new System.Drawing.Size(256, 493);
            this._treeView.StateImageList = this.imageFileExp;
            this._treeView.TabIndex = 4;
            this._treeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.OnAfterSelect);
            // 
            // imageFileExp
            // 
            this.imageFileExp.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageFileExp.ImageStream")));
            this.imageFileExp.TransparentColor = System.Drawing.Color.Transparent;
            this.imageFileExp.Images.SetKeyName(0, "");
            this.imageFileExp.Images.SetKeyName(1, "");
            this.imageFileExp.Images.SetKeyName(2, "");
            this.imageFileExp.Images.SetKeyName(3, "");
            this.imageFileExp.Images.SetKeyName(4, "");
            this.imageFileExp.Images.SetKeyName(5, "");
            this.imageFileExp.Images.SetKeyName(6, "");
            this.imageFileExp.Images.SetKeyName(7, "");
            this.imageFileExp.Images.SetKeyName(8, "");
            this.imageFileExp.Images.SetKeyName(9, "");
            this.imageFileExp.Images.SetKeyName(10, "");
            this.imageFileExp.Images.SetKeyName(11, "");
            this.imageFileExp.Images.SetKeyName(12, "");
            // 
            // _statusBar
            // 
            this._statusBar.Location = new System.Drawing.Point(0, 493);
            this._statusBar.Name = "_statusBar";
            this._statusBar.Size = new System.Drawing.Size(810, 22);
            this._statusBar.TabIndex = 3;
            this._statusBar.Text = "Ready";
            // 
            // FileExplorerCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._panExplorer);
            this.Name = "FileExplorerCtrl";
            this.Size = new System.Drawing.Size(810, 515);
            this.Load += new System.EventHandler(this.OnLoadCtrl);
            this._panExplorer.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
