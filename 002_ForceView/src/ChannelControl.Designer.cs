namespace ForceView
{
    partial class ChannelControl
    {
        private System.Windows.Forms.TableLayoutPanel _tableLayoutPanel;
        private System.Windows.Forms.TableLayoutPanel _curvetable;
        private System.Windows.Forms.GroupBox _groupComment;
        private System.Windows.Forms.TextBox _txtComment;
        private System.Windows.Forms.Button _btnSet;
        private System.Windows.Forms.CheckBox _chkHold;
        private System.Windows.Forms.HScrollBar _memScroll;
        private Talrenix.Cfm.Imaging.ThumbStripControl _thumbStrip;
        private Talrenix.Cfm.Imaging.ThumbStripControl _thumbStripHeld;

        public delegate void CancelATC(bool generateReport);
        public delegate void DeleteATC(int sampleIndex);
        public delegate void ATCComplete();
        public event CancelATC RaiseEvent_CancelATC;
        public event DeleteATC RaiseEvent_DeleteATC;
        public event ATCComplete RaiseEvent_ATCComplete;
        private System.Windows.Forms.ComboBox _cboClass;
        private Talrenix.Cfm.Imaging.CounterGraphicsCtrl _counterGraphicsCtrl1;
        private System.Windows.Forms.Label _lblProfile;

        internal void OnPopupDisposed(object sender, System.EventArgs e)
        {
            PopupForm = null;
        }

        /// <summary>
        /// Get the CfmChannel object
        /// </summary>
        internal Talrenix.Cfm.Library.CfmChannel CfmChannel
        {
            get { return _channel; }
        }

        /// <summary>
        /// Get the CounterGraphics object
        /// </summary>
        internal Talrenix.Cfm.Imaging.CounterGraphicsCtrl CounterGraphic
        {
            get { return _counterGraphicsCtrl1; }
        }

        /// <summary>
        /// Get the ATCControl object.
        /// </summary>
        internal ATCControl ATCControl
        {
            get { return _atcControl2; }
        }

        /// <summary>
        /// Get the DeviceForm object.
        /// </summary>
        internal DeviceForm DeviceForm
        {
            get { return _df; }
        }

        /// <summary>
        /// Get/Set the ATC Sample Count.
        /// </summary>
        public int ATCSampleCount
        { get; set; }

        /// <summary>
        /// Get|Set flag to indicate if the "ATC mode" is on/off.
        /// </summary>
        public bool IsModeATC
        { get; set; }

        /// <summary>
        /// Get/Set ATC Thumb Sample ID associated with the sample the user has selected from the "held thumbs".
        /// </summary>
        public int ATCThumbSampleID
        { get; set; }
    }
}
