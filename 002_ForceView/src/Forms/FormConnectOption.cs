/*
 * Shows the connections available for one channel and lets the user pick one. A caller fills the
 * list through UpdateListView, and each item's Tag carries its CommConnection. The OK button, a
 * double-click or the Enter key all go through OnOK, which copies the selected item's connection
 * into SelectedConnection and sets DialogResult. Translate replaces the designer's texts at
 * construction, and the channel name is written to its label after that.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

using Talrenix.Communications;
using Talrenix.Utilities;

namespace ForceView.Forms
{
    public partial class FormConnectOption : Form
    {
        public string _channelName;

        public CommConnection SelectedConnection { get; set; }

        #region Constructor

        public FormConnectOption( string channelName )
        {
            // Initialization code to support Windows form Designer
            _channelName = channelName;

            // This must run before Translate and the label assignment, because it creates the
            // controls they write to.
            InitializeComponent();

            Translate( Program.RM, ResourceManager.CultureInfo );

            _lblLpaName.Text = channelName;
        }
        #endregion Constructor

        public void UpdateListView( List<CommConnection> connStrings )
        {
            // When called from another thread, the same call is queued on the UI thread and this
            // call returns without waiting for it.
            if ( InvokeRequired )
            {
                BeginInvoke( new MethodInvoker( () => UpdateListView( connStrings ) ) );
                return;
            }

            // Any exception while filling is ignored, so the list keeps whatever items were
            // already added.
            try
            {
                // Before we start appending to the list, make sure we first clear all comm ports.
                _listViewConn.Clear();

                foreach ( CommConnection conn in connStrings )
                {
                    // Create a simple object array of the data we need
                    ListViewItem lvi = new ListViewItem( conn.ConnString );
                    // The keys match names in imageList2, which supplies the large icons used in
                    // Tile view. A type not listed here leaves the item without an icon.
                    switch ( conn.ConnType )
                    {
                        case Talrenix.Communications.ConnectionType.CT_SERIALPORT: { lvi.ImageKey = "portx32.png"; } break;
                        case Talrenix.Communications.ConnectionType.CT_ANSIIWIN: { lvi.ImageKey = "usbx32.png"; } break;
                        case Talrenix.Communications.ConnectionType.CT_ETHERNET: { lvi.ImageKey = "ethernetx32.png"; } break;
                    }
                    // OnOK reads the connection back from this Tag.
                    lvi.Tag = conn;

                    // Finally add our row to the ListView
                    _listViewConn.Items.Add( lvi );
                }

                // refresh
                _listViewConn.Font = new Font( _listViewConn.Font, FontStyle.Bold );
                _listViewConn.Update();

                // hide updating message
                if ( Visible )
                    _lblUpdating.Visible = false;
            }
            catch ( Exception )
            {
            }
        }

        #region Events

        private void _listViewConn_SelectedIndexChanged( object sender, EventArgs e )
        {
            // MultiSelect is off, so at most one item can be selected.
            _cmdOK.Enabled = _listViewConn.SelectedItems.Count > 0;
        }

        private void OnOK( object sender, EventArgs e )
        {
            foreach ( ListViewItem lvi in _listViewConn.Items )
            {
                if ( lvi.Selected )
                {
                    SelectedConnection = (CommConnection)lvi.Tag;
                    break;
                }
            }

            // In a modal dialog, OK closes the form and None keeps it open.
            if ( SelectedConnection != null )
                DialogResult = DialogResult.OK;
            else
                DialogResult = DialogResult.None;
        }
        #endregion Events

        #region Translation Method

        public void Translate( ResourceManager resources, CultureInfo culture )
        {
            _lblPortList.Text = resources.GetString( "CO_AvailableConnections" );
            _cmdCancel.Text = resources.GetString( "CP_Cancel" );
            // Each text is looked up by key in the given resources, and "..." is appended to the
            // updating text.
            _cmdOK.Text = resources.GetString( "RD_OK" );
            _lblUpdating.Text = resources.GetString( "CO_Updating" ) + "...";
        }
        #endregion Translation Method

        #region KeyDown event for the ListView

        /// <summary>
        /// OnOK does not read its arguments, so passing nulls is enough.
        /// </summary>
        private void _listViewConn_DoubleClick( object sender, EventArgs e )
        {
            if ( sender is ListView )
                OnOK( null, null );
        }

        /// <summary>
        /// The Enter key acts like the OK button.
        /// </summary>
        private void _listViewConn_KeyDown( object sender, KeyEventArgs e )
        {
            if ( e.KeyCode == Keys.Return || e.KeyCode == Keys.Return )
            {
                if ( sender is ListView )
                    OnOK( null, null );
            }
        }
        #endregion KeyDown event for the ListView
    }
}
