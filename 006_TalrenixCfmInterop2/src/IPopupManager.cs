/*
 * Declares the COM dual interface for showing and hiding popup windows and for reading or changing
 * their size, location, name, topmost flag and border style. Each popup is addressed by device id
 * and channel number. PopupCount reports how many popup instances exist, and Windows Forms and
 * drawing types appear directly in the signatures.
 */
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;


namespace Talrenix.Cfm.Interop2
{
    [ComVisible(true)]
    [Guid("71977E8E-965A-4C82-A563-899881449C91")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IPopupManager
    {
        /// <summary>
        /// Gets a count that represents the number of exisiting
        /// popup window instances.
        /// </summary>
        int PopupCount { get; }

        void ShowAll();

        void HideAll();

        void Show(int id, int channel);

        void Hide(int id, int channel);

        Size GetSize(int id, int channel);

        Point GetLocation(int id, int channel);

        string GetName(int id, int channel);

        bool GetTopMost(int id, int channel);

        FormBorderStyle GetBorderStyle(int id, int channel);

        void SetSize(int id, int channel, Size size);

        void SetLocation(int id, int channel, Point location);

        void SetName(int id, int channel, string name);

        void SetTopMost(int id, int channel, bool value);

        void SetBorderStyle(int id, int channel, FormBorderStyle value);
    }
}
