/*
 * A borderless splash window that is never activated by mouse clicks. Append adds dots to the
 * loading text, and StartTimerToDestruction starts a fade-out. Every 50 ms tick lowers the opacity
 * by 0.1, so starting from full opacity it takes about ten ticks (half a second) to reach zero. At
 * zero the form disposes the timer and itself.
 */
using System;
using System.Windows.Forms;

namespace ForceView
{
	public partial class SplashForm : Form
	{
		#region Class Level Declarations

		private const int WM_MOUSEACTIVATE = 0x0021;
		private const int MA_NOACTIVATE = 0x0003;
		Timer _timer = new Timer();

		#endregion

		public SplashForm()
		{
			InitializeComponent();

			_timer.Enabled = false;
			_timer.Interval = 50;
			_timer.Tick += OnTimerTick;
		}

		protected override void WndProc(ref Message m)
		{
			// Answering MA_NOACTIVATE keeps focus in the previously active window when the splash
			// is clicked.
			if(m.Msg == WM_MOUSEACTIVATE)
			{
				m.Result = new IntPtr(MA_NOACTIVATE);
				return;
			}
			base.WndProc(ref m);
		}

		private void OnShown(object sender, EventArgs e)
		{
		}

		private void _watchDog_Tick(object sender, EventArgs e)
		{
			BeginInvoke((MethodInvoker)(() => { StartTimerToDestruction(); })); 
		}

		private void OnTimerTick(object sender, EventArgs e)
		{
			// Invoke needs a window handle, so ticks before the handle exists are skipped.
			if(!IsHandleCreated) return;
			try
			{
				Invoke(
					(MethodInvoker)
						(() =>
						 	{
						 		Opacity -= .1;
						 		if(Opacity == 0)
						 		{
						 			_timer.Dispose();
						 			Dispose();
						 		}
						 	}));
			}
			catch
			{
			}
		}

		public void Append()
		{
			if(!IsHandleCreated) return;
			try
			{
				Invoke(
					(MethodInvoker)
						(() =>
						 	{
						 		_lblTitle.Refresh();
						 		// Each call adds one " ." to the text, so three calls give
						 		// "Loading  . . .".
						 		_lblLoading.Text += " .";
						 		_lblLoading.Refresh();
						 	}));
			}
			catch
			{
			}
		}

		public void StartTimerToDestruction()
		{
			_timer.Start();
		}
	}
}
