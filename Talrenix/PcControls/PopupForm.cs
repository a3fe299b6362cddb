using System;
using System.Drawing;
using System.Windows.Forms;

namespace Talrenix.PcControls
{
    /// <summary>
    /// A small always-on-top window hosting one popup control. Its size and location are kept in
    /// the popup settings, one pair for each of the control's two sizes.
    /// </summary>
    public class PopupForm : Form
    {
        private const int WM_NCLBUTTONDOWN = 0xA1;
        private const int WM_SYSCOMMAND = 0x0112;
        private const int HTCAPTION = 0x2;
        private const int SC_MOVE = 0xF010;

        private readonly IPopupControl _popupControl;
        private readonly IPopupSettings _popupSettings;
        private readonly EventHandler _expanded;

        /// <summary>
        /// Hosts control with the opacity and button setting of settings. Maximising the popup
        /// raises expanded (sender: the hosted control) instead of filling the screen.
        /// </summary>
        public PopupForm(IPopupControl control, IPopupSettings settings, EventHandler expanded)
        {
            _popupControl = control;
            _popupSettings = settings;
            _expanded = expanded;

            ShowInTaskbar = false;
            TopMost = true;
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            Size = settings.PopupSize;

            // The settings hold percent; a form's opacity runs from 0 to 1.
            Opacity = settings.PopupOpacity / 100.0;
            control.SetOpacity(Opacity);
            control.ButtonsVisible = settings.ShowButtons;

            control.Control.Dock = DockStyle.Fill;
            Controls.Add(control.Control);
            control.OtherSizeChanged += OnOtherSizeChanged;
        }

        /// <summary>
        /// The hosted control.
        /// </summary>
        public IPopupControl PopupControl
        {
            get { return _popupControl; }
        }

        /// <summary>
        /// Where this popup's geometry is kept.
        /// </summary>
        public IPopupSettings PopupSettings
        {
            get { return _popupSettings; }
        }

        /// <summary>
        /// When false, WndProc drops the move requests, so the popup stays where it is placed.
        /// </summary>
        public bool CanMove { get; set; }

        /// <summary>
        /// Closes the popup. With save, its current geometry is first written to the settings of
        /// the size it shows.
        /// </summary>
        public void Terminate(bool save)
        {
            if (save)
            {
                StoreGeometry(_popupControl.IsOtherSize);
            }
            Close();
            Dispose();
        }

        private void StoreGeometry(bool otherSize)
        {
            if (otherSize)
            {
                _popupSettings.PopupSize2 = Size;
                _popupSettings.PopupLocation2 = Location;
            }
            else
            {
                _popupSettings.PopupSize = Size;
                _popupSettings.PopupLocation = Location;
            }
        }

        /// <summary>
        /// The geometry of the size left is stored and that of the size entered applied; a size
        /// never placed before keeps the current location.
        /// </summary>
        private void OnOtherSizeChanged(object sender, EventArgs e)
        {
            bool other = _popupControl.IsOtherSize;
            StoreGeometry(!other);

            Size = other ? _popupSettings.PopupSize2 : _popupSettings.PopupSize;
            Point location = other ? _popupSettings.PopupLocation2 : _popupSettings.PopupLocation;
            if (location != Point.Empty)
            {
                Location = location;
            }
        }

        protected override void OnResize(EventArgs e)
        {
            if (WindowState == FormWindowState.Maximized)
            {
                WindowState = FormWindowState.Normal;
                if (_expanded != null)
                {
                    _expanded(_popupControl.Control, EventArgs.Empty);
                }
                return;
            }
            base.OnResize(e);
        }

        protected override void WndProc(ref Message m)
        {
            if (!CanMove)
            {
                if (m.Msg == WM_SYSCOMMAND && (m.WParam.ToInt32() & 0xFFF0) == SC_MOVE)
                {
                    return;
                }
                if (m.Msg == WM_NCLBUTTONDOWN && m.WParam.ToInt32() == HTCAPTION)
                {
                    return;
                }
            }
            base.WndProc(ref m);
        }
    }
}
