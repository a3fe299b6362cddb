/*
 * Runs the application's message loop around the MDI parent form and adds a notification-area icon
 * with Open, About and Exit items. The icon is shown only while the form is minimized and either
 * tray setting is on, and it is hidden again when the form is restored. The _needDisposeMdi flag
 * links MdiParentOnClosed and ExitThreadCore: when the user closes the form, the loop ends without
 * closing it again, while Exit from the tray menu closes it through ExitThreadCore. Double-click,
 * the Open item and OpenForceView all go through OnOpening, which may ask for authorization and
 * then restores the form maximized.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ForceView.Properties;

namespace ForceView
{
    public class CustomApplicationContext : ApplicationContext
    {
        NotifyIcon _trayIcon;
        ContextMenuStrip _trayMenu;
        /// <summary>
        /// True until the MDI parent raises Closed, and ExitThreadCore closes the form only while
        /// it is still set.
        /// </summary>
        bool _needDisposeMdi;

        public CustomApplicationContext()
        {
            InitializeContext();
        }

        private void InitializeContext()
        {
            _trayMenu = new ContextMenuStrip();
            _trayMenu.Items.Add(Program.RM.GetString("ST_Open") + " ForceView 3", Resources.ForceViewIcon.ToBitmap(), OnOpening);
            _trayMenu.Items.Add(new ToolStripSeparator());
            _trayMenu.Items.Add(Program.RM.GetString("menu_HelpAbout"), Resources.help, OnHelpAbout);
            _trayMenu.Items.Add(new ToolStripSeparator());
            _trayMenu.Items.Add(Program.RM.GetString("MDI_SystemExit"), Resources.cross, OnExit);

            _trayIcon = new NotifyIcon();
            _trayIcon.Icon = new Icon(Application.StartupPath + "\\Icon.ico");
            _trayIcon.Text = "ForceView 3";
            _trayIcon.ContextMenuStrip = _trayMenu;
            // The icon starts hidden, and MdiParent_Resize shows it when the form is minimized.
            _trayIcon.Visible = false;
            _trayIcon.DoubleClick += _trayIcon_DoubleClick;
            _needDisposeMdi = true;

            Program.MdiParent.Resize += MdiParent_Resize;
            // Closed ends the message loop, so closing the main form exits the application.
            Program.MdiParent.Closed += MdiParentOnClosed;
            Program.MdiParent.Show();
        }

        private void MdiParentOnClosed(object sender, EventArgs eventArgs)
        {
            // This is cleared before ExitThread because ExitThread runs ExitThreadCore, which
            // would otherwise call Close on the form that has just closed.
            _needDisposeMdi = false;
            ExitThread();
        }

        void MdiParent_Resize(object sender, EventArgs e)
        {
            var mdi = sender as MdiParent;
            if (mdi != null)
            {
                // With either setting on, a minimized form loses its taskbar button and the icon
                // shows a 5000 ms balloon, and any other window state hides the icon; both
                // branches return.
                if (Program.Settings.MinimizeToSystemTray || Program.Settings.StartInSystemTray)
                {
                    if (mdi.WindowState == FormWindowState.Minimized)
                    {
                        mdi.ShowInTaskbar = false;
                        _trayIcon.Visible = true;
                        _trayIcon.ShowBalloonTip(5000, "ForceView 3", Program.RM.GetString("ST_ForceViewStillRunning"), ToolTipIcon.Info);
                        return;
                    }
                    else
                    {
                        _trayIcon.Visible = false;
                        return;
                    }
                }
            }
            // This is reached when neither tray setting is on, and maximizing then hides all
            // popups.
            if (mdi.WindowState == FormWindowState.Maximized)
            {
                Program.ShowAllPopups(false);
            }
        }

        public void OpenForceView()
        {
            OnOpening(null, null);
        }

        void _trayIcon_DoubleClick(object sender, EventArgs e)
        {
            OnOpening(sender, e);
        }

        void OnHelpAbout(object sender, EventArgs e)
        {
            if (Program.MdiParent != null)
            {
                Program.MdiParent.OnHelpAbout(null, null);
            }
        }

        void OnExit(object sender, EventArgs e)
        {
            // Exit goes ahead only when the authorization check for the SysemTray right succeeds,
            // and otherwise the menu click does nothing.
            if (Program.CheckAuthorization(Program.User.SysemTray, true))
            {
                ExitThread();
            }
        }

        void OnOpening(object sender, EventArgs e)
        {
            // After the form has been disposed, opening from the tray does nothing.
            if (Program.MdiParent.IsDisposed)
            {
                return;
            }

            // Authorization is asked for only when this setting is on, and a failed check leaves
            // the form as it is.
            if (Program.Settings.PermissionToRestoreSystemTray)
            {
                if (!Program.CheckAuthorization(Program.User.SysemTray, true))
                    return;
            }
            Program.ShowAllPopups(false);
            Program.MdiParent.BringToFront();
            // BeginInvoke queues the restore on the form's thread to run after the current
            // message, so state, title, taskbar button and any active child are set together.
            Program.MdiParent.BeginInvoke(new MethodInvoker(() =>
            {
                Program.MdiParent.WindowState = FormWindowState.Maximized;
                Program.MdiParent.Text = "ForceView 3";
                Program.MdiParent.ShowInTaskbar = true;

                if (Program.MdiParent.ActiveMdiChild != null)
                {
                    Program.MdiParent.ActiveMdiChild.WindowState = FormWindowState.Maximized;
                }
            }));
        }

        protected override void Dispose(bool isDisposing)
        {
            if (isDisposing)
            {
                _trayIcon.Dispose();
            }
            base.Dispose(isDisposing);
        }

        protected override void ExitThreadCore()
        {
            // The form is closed here only on exits that did not start from its own Closed event.
            if (_needDisposeMdi && Program.MdiParent != null)
            {
                Program.MdiParent.Close();
            }
            // The icon is hidden before the loop ends so it does not stay in the notification
            // area.
            _trayIcon.Visible = false;
            base.ExitThreadCore();
        }
    }
}
