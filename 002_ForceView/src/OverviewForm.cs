/*
 * Shows one MiniView per measurement channel, tiled side by side in a flow panel. It picks up
 * channels that already exist when it is built and then new ones through the static
 * DeviceForm.ChannelAdded event. When a mini view is expanded, the DeviceForm that owns that
 * channel is maximized. The instance stored as Program.PopupOverviewForm acts differently: it
 * saves its size and location on dispose, does not minimize device forms, and disposes itself
 * after an expand. Unless CanMove is true, the window cannot be dragged or moved from its system
 * menu.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Talrenix.Communications;
using Talrenix.Cfm.Library;

namespace ForceView
{
    public partial class OverviewForm : Form
    {
        private bool _canmove;
        public bool CanMove
        {
            get { return _canmove; }
            set { _canmove = value; }
        }

        private List<CfmChannel> _channels = new List<CfmChannel>();
        /// <summary>
        /// Static, so the alternating background colour carries on across every OverviewForm
        /// instance rather than restarting for each one.
        /// </summary>
        private static bool _swap;

        /// <summary>
        /// Win32 message and parameter ids that WndProc compares against to block moving the
        /// window.
        /// </summary>
        private const int WM_NCLBUTTONDOWN = 0xA1;
        private const int WM_SYSCOMMAND = 0x0112;
        private const int HTCAPTION = 0x2;
        private const int SC_MOVE = 0xF010;

        public OverviewForm()
        {
            InitializeComponent();

            DeviceForm.ChannelAdded += OnChannelAdded;
            this.Disposed += OnDisposed;

            // Existing channels go through the same handler as new ones, and its Contains check
            // stops a channel from getting two mini views.
            foreach (ChannelControl c in Program.GetAllChannelControls())
            {
                OnChannelAdded(c.DeviceForm, c.CfmChannel);
            }
        }

        void OnDisposed(object sender, EventArgs e)
        {
            // The event is static, so without this it would keep referencing and calling into this
            // disposed form.
            DeviceForm.ChannelAdded -= OnChannelAdded;

            if (this == Program.PopupOverviewForm)
            {
                Program.Settings.SinglePopupWindowSize = this.Size;
                Program.Settings.SinglePopupWindowLocation = this.Location;
                Program.Settings.Save();
            }
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            // The non-popup overview gives every device form a minimum size of 800x600 and
            // minimizes it, leaving the overview in front.
            if (this != Program.PopupOverviewForm)
            {
                foreach (DeviceForm all in Program.GetAllDeviceForms())
                {
                    all.MinimumSize = new Size(800, 600);
                    all.WindowState = FormWindowState.Minimized;
                }
            }
        }

        void OnChannelAdded(object sender, CfmChannel channel)
        {
            DeviceForm device = sender as DeviceForm;

            if (!_channels.Contains(channel))
            {
                MiniView miniView = Program.InitializeNewMiniview(channel);
                miniView.Expanded += OnMiniViewExpanded;
                miniView.Expanded += device.OnMiniViewExpanded;

                // The flag flips before it is read, so the first channel ever added gets Control,
                // the second ControlDark, the third Control, and so on.
                _swap = !_swap;
                miniView.ContainerBackColor = _swap ? SystemColors.Control : SystemColors.ControlDark;

                _tableTiled.Controls.Add(miniView);

                _channels.Add(channel);

                channel.Disposed += delegate(object ooo, EventArgs e)
                {
                    _channels.Remove(ooo as CfmChannel);
                };
            }
        }

        void OnMiniViewExpanded(object sender, EventArgs e)
        {
            MiniView miniView = sender as MiniView;
            DeviceForm toMax = null;

            //minimize all forms
            foreach (DeviceForm form in Program.GetAllDeviceForms())
            {
                foreach (ChannelControl control in form.ChannelControls)
                {
                    // If several forms hold the channel, the last match found wins.
                    if (miniView.CfmChannel == control.CfmChannel)
                    {
                        toMax = form;
                    }
                }

                if (this != Program.PopupOverviewForm)
                {
                    form.WindowState = FormWindowState.Minimized;
                }
            }

            // maximize the form that contains the selected channel
            toMax.WindowState = FormWindowState.Maximized;

            // The popup closes itself once the device form has been maximized.
            if (this == Program.PopupOverviewForm)
            {
                Dispose();
            }
        }

        //Prevents moving the window
        protected override void WndProc(ref Message m)
        {
            // Swallows both ways of moving the window, the Move command from the system menu and a
            // left-button press on the caption; all other messages reach the base handler.
            if (!_canmove)
            {
                if (m.Msg == WM_SYSCOMMAND)
                {
                    if (m.WParam.ToInt32() == SC_MOVE)
                    {
                        return;
                    }
                }

                if (m.Msg == WM_NCLBUTTONDOWN)
                {
                    if (m.WParam.ToInt32() == HTCAPTION)
                    {
                        return;
                    }
                }
            }

            base.WndProc(ref m);
        }

        private void _tableTiled_SizeChanged(object sender, EventArgs e)
        {

            // Splits the width evenly using integer division, so a 403-pixel panel with 4 mini
            // views gives each one 100 pixels and leaves 3 unused; every view takes the full
            // height.
            if (_tableTiled.Controls.Count > 1)
            {
                foreach (Control control in _tableTiled.Controls)
                {
                    control.Size = new Size(_tableTiled.Width / _tableTiled.Controls.Count, _tableTiled.Height);
                }
            }
            else if (_tableTiled.Controls.Count == 1)
            {
                _tableTiled.Controls[0].Size = new Size(_tableTiled.Width, _tableTiled.Height);
            }
        }
    }
}
