/*
 * Shows one channel's headroom, the percentage by which a curve's ActPeak falls short of its
 * TargPeakScaled, with both peaks in sensor units. The constructor subscribes to the channel's
 * ObjectParsed event and draws at once from the channel's stored RunCurve. Each parsed object then
 * goes to UpdateHeadRoomCalc, which moves itself onto the UI thread, keeps the two peaks in fields
 * and refreshes the labels. Dispose removes the subscription.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using Talrenix.Cfm.Library;
using Talrenix.Cfm.Protocol;

namespace ForceView.Controls
{
    public class Headroom : UserControl
    {
        /// <summary>
        /// Kept so that Dispose can unsubscribe from the same channel it subscribed to.
        /// </summary>
        private CfmChannel _channel;
        /// <summary>
        /// Peaks from the latest curve that carried data. Both persist across calls where the curve
        /// is null, so a refresh without a curve redraws the previous values.
        /// </summary>
        private int _lastPeak;
        private int _learnPeak;

        #region Class Initialization

        public Headroom(CfmChannel channel)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            
            //
            // Fill in the dynamic, i.e., resource-file controlled elements
            //
            Translate();

            // we'll use this for our headroom value calculation
            _channel = channel;
            // The handler may run off the UI thread; UpdateHeadRoomCalc marshals itself.
            _channel.ObjectParsed += OnChannel_ObjectParsed;

            // update our display right away; don't wait for the next ObjectParsed event to update us
            UpdateHeadRoomCalc(channel, channel.Memory.RunCurve);
        }

        #endregion

        #region Event Handlers

        private void OnChannel_ObjectParsed(object sender, object obj)
        {
            CfmChannel channel = sender as CfmChannel;
            // An object that is not an ICurveResponse becomes null here, which leaves the stored
            // peaks unchanged but still refreshes the labels.
            ICurveResponse pkt = obj as ICurveResponse;

            UpdateHeadRoomCalc(channel, pkt);
        }
        #endregion
        #region Public Methods

        public void UpdateHeadRoomCalc(CfmChannel channel, ICurveResponse curve)
        {
            // This routine can be called from any thread
            if (InvokeRequired)
            {
                // Queues the same call asynchronously on the UI thread and returns, so the labels
                // are only touched there.
                this.BeginInvoke((MethodInvoker)delegate() { UpdateHeadRoomCalc(channel, curve); });
                return;
            }

            if (curve != null)
            {
                if (curve.Mode == Mode.Learn2 || curve.Mode == Mode.Calibrate || curve.Mode == Mode.NonLearn)
                {
                    // Let's clear the old values when we find ourselves in any of these modes so the 
                    // display shows "no data" instead of displaying the old values for what is now a new
                    // test data set.
                    _lastPeak = 0;
                    _learnPeak = 0;
                }
                else
                {
                    _lastPeak = curve.ActPeak;
                    _learnPeak = curve.TargPeakScaled;
                }
            }
            string units = channel.Memory.ChannelSettings.SensorUnits.ToString();
            _grpHeadroom.Text = Program.NameOf(channel);
            _lblChanNum.Text = string.Format("{0}", channel.Number);
            // A zero or negative target counts as no data, which also keeps the division below
            // from dividing by zero.
            if (_learnPeak > 0)
            {
                // Integer division truncates: target 250 and last 180 give (70*100)/250 = 28%. A
                // last peak above the target gives a negative value, which is clamped to 0 below.
                int headRmVal = ((_learnPeak - _lastPeak) * 100) / _learnPeak;
                if (headRmVal < 0)
                    headRmVal = 0;

                _lblHeadRmVal.Text = string.Format("{0}%", headRmVal);
                _lblLeanPeak.Text = string.Format("{0}{1}", _learnPeak, units);
                _lblLastPeak.Text = string.Format("{0}{1}", _lastPeak, units);
            }
            else
            {
                // no data available
                string noData = Program.RM.GetString("HR_NoData");
                _lblHeadRmVal.Text = noData;
                _lblLeanPeak.Text = noData;
                _lblLastPeak.Text = noData;
            }
        }
        #endregion

        #region Private Methods

        private void Translate()
        {
            _lblChannel.Text = Program.RM.GetString("LV_Channel");
            _lblHeadroom.Text = Program.RM.GetString("HR_Headroom");
        }
        #endregion
        #region Standard Window code

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            // Unsubscribes before anything else so the channel keeps no reference to a disposed
            // control; this runs whether or not disposing is true.
            _channel.ObjectParsed -= OnChannel_ObjectParsed;

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this._lblChannel = new System.Windows.Forms.Label();
            this._lblChanNum = new System.Windows.Forms.Label();
            this._grpHeadroom = new System.Windows.Forms.GroupBox();
            this._picRun = new System.Windows.Forms.PictureBox();
            this._picLearn = new System.Windows.Forms.PictureBox();
            this._lblLastPeak = new System.Windows.Forms.Label();
            this._lblLeanPeak = new System.Windows.Forms.Label();
            this._lblHeadRmVal = new System.Windows.Forms.Label();
            this._lblHeadroom = new System.Windows.Forms.Label();
            this._grpHeadroom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._picRun)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._picLearn)).BeginInit();
            this.SuspendLayout();
            // 
            // _lblChannel
            // 
            this._lblChannel.AutoSize = true;
            this._lblChannel.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Bold);
            this._lblChannel.Location = new System.Drawing.Point(6, 22);
            this._lblChannel.Name = "_lblChannel";
            this._lblChannel.Size = new System.Drawing.Size(75, 22);
            this._lblChannel.TabIndex = 0;
            this._lblChannel.Text = "Channel:";
            // 
            // _lblChanNum
            // 
            this._lblChanNum.AutoSize = true;
            this._lblChanNum.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Bold);
            this._lblChanNum.Location = new System.Drawing.Point(101, 22);
            this._lblChanNum.Name = "_lblChanNum";
            this._lblChanNum.Size = new System.Drawing.Size(19, 22);
            this._lblChanNum.TabIndex = 1;
            this._lblChanNum.Text = "1";
            // 
            // _grpHeadroom
            // 
            this._grpHeadroom.Controls.Add(this._picRun);
            this._grpHeadroom.Controls.Add(this._picLearn);
            this._grpHeadroom.Controls.Add(this._lblLastPeak);
            this._grpHeadroom.Controls.Add(this._lblLeanPeak);
            this._grpHeadroom.Controls.Add(this._lblHeadRmVal);
            this._grpHeadroom.Controls.Add(this._lblChanNum);
            this._grpHeadroom.Controls.Add(this._lblHeadroom);
            this._grpHeadroom.Controls.Add(this._lblChannel);
            this._grpHeadroom.Location = new System.Drawing.Point(3, 3);
            this._grpHeadroom.Name = "_grpHeadroom";
            this._grpHeadroom.Size = new System.Drawing.Size(197, 212);
            this._grpHeadroom.TabIndex = 2;
            this._grpHeadroom.TabStop = false;
            // 
            // _picRun
            // 
            this._picRun.Image = global::ForceView.Properties.Resources.LastPeak;
            this._picRun.Location = new System.Drawing.Point(6, 148);
            this._picRun.Name = "_picRun";
            this._picRun.Size = new System.Drawing.Size(72, 42);
            this._picRun.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this._picRun.TabIndex = 2;
            this._picRun.TabStop = false;
            // 
            // _picLearn
            // 
            this._picLearn.Image = global::ForceView.Properties.Resources.LearPeak;
            this._picLearn.Location = new System.Drawing.Point(6, 100);
            this._picLearn.Name = "_picLearn";
            this._picLearn.Size = new System.Drawing.Size(72, 42);
            this._picLearn.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this._picLearn.TabIndex = 2;
            this._picLearn.TabStop = false;
            // 
            // _lblLastPeak
            // 
            this._lblLastPeak.AutoSize = true;
            this._lblLastPeak.Location = new System.Drawing.Point(101, 157);
            this._lblLastPeak.Name = "_lblLastPeak";
            this._lblLastPeak.Size = new System.Drawing.Size(18, 22);
            this._lblLastPeak.TabIndex = 1;
            this._lblLastPeak.Text = "1";
            // 
            // _lblLeanPeak
            // 
            this._lblLeanPeak.AutoSize = true;
            this._lblLeanPeak.Location = new System.Drawing.Point(101, 109);
            this._lblLeanPeak.Name = "_lblLeanPeak";
            this._lblLeanPeak.Size = new System.Drawing.Size(18, 22);
            this._lblLeanPeak.TabIndex = 1;
            this._lblLeanPeak.Text = "1";
            // 
            // _lblHeadRmVal
            // 
            this._lblHeadRmVal.AutoSize = true;
            this._lblHeadRmVal.Location = new System.Drawing.Point(101, 59);
            this._lblHeadRmVal.Name = "_lblHeadRmVal";
            this._lblHeadRmVal.Size = new System.Drawing.Size(18, 22);
            this._lblHeadRmVal.TabIndex = 1;
            this._lblHeadRmVal.Text = "1";
            // 
            // _lblHeadroom
            // 
            this._lblHeadroom.AutoSize = true;
            this._lblHeadroom.Location = new System.Drawing.Point(6, 59);
            this._lblHeadroom.Name = "_lblHeadroom";
            this._lblHeadroom.Size = new System.Drawing.Size(89, 22);
            this._lblHeadroom.TabIndex = 0;
            this._lblHeadroom.Text = "Headroom:";
            // 
            // Headroom
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 22F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._grpHeadroom);
            this.Font = new System.Drawing.Font("Trebuchet MS", 12F);
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "Headroom";
            this.Size = new System.Drawing.Size(203, 218);
            this._grpHeadroom.ResumeLayout(false);
            this._grpHeadroom.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._picRun)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._picLearn)).EndInit();
            this.ResumeLayout(false);

        }
        
        private System.Windows.Forms.Label _lblChannel;
        private System.Windows.Forms.Label _lblChanNum;
        private System.Windows.Forms.GroupBox _grpHeadroom;
        private System.Windows.Forms.PictureBox _picRun;
        private System.Windows.Forms.PictureBox _picLearn;
        private System.Windows.Forms.Label _lblLastPeak;
        private System.Windows.Forms.Label _lblLeanPeak;
        private System.Windows.Forms.Label _lblHeadRmVal;
        private System.Windows.Forms.Label _lblHeadroom;

        #endregion
        #endregion
    }
}
