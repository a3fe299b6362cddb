using System.Windows.Forms;
using Talrenix.Cfm.Imaging;
using Talrenix.Cfm.Library;

namespace Talrenix.Cfm.PcControls
{
    /// <summary>
    /// One channel's strip in the tiled view: its curve image on the left and its first trend on
    /// the right. Both are borrowed from the channel's own page; ChannelControl.RestoreParentControls
    /// gives them back before the container is disposed.
    /// </summary>
    public class HorizontalContainer : TableLayoutPanel
    {
        private readonly CfmChannel _channel;

        public HorizontalContainer(CfmChannel channel)
        {
            _channel = channel;

            Margin = Padding.Empty;
            ColumnCount = 2;
            RowCount = 1;
            ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 60f));
            ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 40f));
            RowStyles.Add(new RowStyle(SizeType.Percent, 100f));

            channel.CurveImage.Dock = DockStyle.Fill;
            Controls.Add(channel.CurveImage, 0, 0);
            Controls.Add(channel.Trends[0], 1, 0);
        }

        /// <summary>
        /// The channel's curve image shown in this strip.
        /// </summary>
        public CurveImage CurveImage
        {
            get { return _channel.CurveImage; }
        }
    }
}
