/*
 * Exposes popup windows to COM clients by pairing each registered form with its CFM channel and
 * answering requests addressed by device id and channel number. The host supplies show and hide
 * callbacks and registers forms through AddPopup, and a form's Disposed event removes its pair
 * again. Calls made off the thread of BaseManager.Control are queued to it with BeginInvoke and
 * return before anything changes. Size and location fall back to the channel's Registry when no
 * form is registered, and exceptions in getters and setters are swallowed, yielding defaults.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Talrenix.Cfm.Library;
using Talrenix.Communications;
using Talrenix.Utilities;

namespace Talrenix.Cfm.Interop2
{
    using BaseMethodInvoker = System.Windows.Forms.MethodInvoker;


    [ProgId(ProgIds.Popup)]
    [Guid("20ecfd95-fe6f-4972-815b-b268e0af681f")]
    [ClassInterface(ClassInterfaceType.None)]
    public class PopupManager : BaseManager, IPopupManager
    {
        /// <summary>
        /// Typed delegates matching the private setters, so each setter can wrap itself and hand
        /// its arguments to BeginInvoke.
        /// </summary>
        private delegate void SetBoolHandler(int id, int channel, bool value);
        private delegate void SetBorderStyleHandler(int id, int channel, FormBorderStyle value);
        private delegate void SetLocationHandler(int id, int channel, Point location);
        private delegate void SetNameHandler(int id, int channel, string name);
        private delegate void SetSizeHandler(int id, int channel, Size size);

        /// <summary>
        /// Host callbacks for showing or hiding all popups, run on the control's thread by ShowAll
        /// and HideAll.
        /// </summary>
        private BaseMethodInvoker _showall;
        private BaseMethodInvoker _hideall;
        /// <summary>
        /// Host callbacks for one popup, given the CfmChannel that DeviceFinder resolved.
        /// </summary>
        private Action<CfmChannel> _showindividual;
        private Action<CfmChannel> _hideindividual;
        /// <summary>
        /// Registered popups, pairing the channel (A) with its form (B); searches and Dispose lock
        /// on this list.
        /// </summary>
        private List<Pair<CfmChannel, Form>> _channels =
            new List<Pair<CfmChannel, Form>>();

        public PopupManager(
            BaseMethodInvoker showall,
            BaseMethodInvoker hideall,
            Action<CfmChannel> showindividual,
            Action<CfmChannel> hideindividual) : base(typeof(IPopupManager))
        {
            this._showall = showall;
            this._hideall = hideall;
            this._showindividual = showindividual;
            this._hideindividual = hideindividual;
        }


        /// <summary>
        /// Drops every registration before base disposal without closing the forms, so PopupCount
        /// then reads 0 and size or location lookups use only Registry values.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            lock (this._channels)
            {
                this._channels.Clear();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Matches by reference, so only the very same form instance is found; on a miss it returns
        /// false and a default pair.
        /// </summary>
        private bool FindMatch(Form popup, out Pair<CfmChannel, Form> result)
        {
            lock (this._channels)
            {
                result = default(Pair<CfmChannel, Form>);

                foreach (Pair<CfmChannel, Form> model in this._channels)
                {
                    if (model.B == popup)
                    {
                        result = model;

                        return true;
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// Registers a form once: a form already present is ignored, so neither its Name nor its
        /// Disposed hook changes. Two different forms may be added for one channel, and lookups by
        /// channel then use the first.
        /// </summary>
        public void AddPopup(Form popup, CfmChannel channel, string name)
        {
            Pair<CfmChannel, Form> pair;

            if (!this.FindMatch(popup, out pair))
            {
                this._channels.Add(new Pair<CfmChannel, Form>(channel, popup));

                popup.Name = name;

                popup.Disposed += this.OnPopupDisposed;
            }
        }

        /// <summary>
        /// Removes the disposed form's pair, so PopupCount drops by one and that channel's size and
        /// location come from its Registry again.
        /// </summary>
        private void OnPopupDisposed(object sender, EventArgs e)
        {
            Pair<CfmChannel, Form> pair;

            if (this.FindMatch(sender as Form, out pair))
            {
                this._channels.Remove(pair);
            }
        }

        /// <summary>
        /// Returns the first pair whose channel has CfmModel.Id equal to id and Number equal to
        /// channel; only forms added with AddPopup can be found.
        /// </summary>
        private bool FindPopup(int id, int channel, out Pair<CfmChannel, Form> pair)
        {
            lock (this._channels)
            {
                foreach (Pair<CfmChannel, Form> match in this._channels)
                {
                    if (match.A.CfmModel.Id == id && match.A.Number == channel)
                    {
                        pair = match;

                        return true;
                    }
                }

                pair = default(Pair<CfmChannel, Form>);

                return false;
            }
        }

        /// <summary>
        /// Off the control's thread it queues the callback and returns at once; on that thread it
        /// runs the callback inline. HideAll follows the same pattern.
        /// </summary>
        void IPopupManager.ShowAll()
        {
            if (BaseManager.Control.InvokeRequired)
            {
                BaseManager.Control.BeginInvoke(this._showall);
            }
            else
            {
                this._showall();
            }
        }

        void IPopupManager.HideAll()
        {
            if (BaseManager.Control.InvokeRequired)
            {
                BaseManager.Control.BeginInvoke(this._hideall);
            }
            else
            {
                this._hideall();
            }
        }

        /// <summary>
        /// An id or channel that DeviceFinder cannot resolve yields null, and the call then does
        /// nothing; otherwise the callback receives the channel on the control's thread.
        /// </summary>
        void IPopupManager.Show(int id, int channel)
        {
            var cfmChannel = BaseManager.DeviceFinder(id, channel);

            if (cfmChannel != null)
            {
                if (BaseManager.Control.InvokeRequired)
                {
                    BaseManager.Control.BeginInvoke(this._showindividual, cfmChannel);
                }
                else
                {
                    this._showindividual(cfmChannel);
                }
            }
        }

        void IPopupManager.Hide(int id, int channel)
        {
            var cfmChannel = BaseManager.DeviceFinder(id, channel);

            if (cfmChannel != null)
            {
                if (BaseManager.Control.InvokeRequired)
                {
                    BaseManager.Control.BeginInvoke(this._hideindividual, cfmChannel);
                }
                else
                {
                    this._hideindividual(cfmChannel);
                }
            }
        }

        /// <summary>
        /// Prefers the live form's size, then the channel Registry's PopupSize, and returns
        /// Size.Empty (0 by 0) when the channel is unknown or an exception occurs.
        /// </summary>
        Size IPopupManager.GetSize(int id, int channel)
        {
            try
            {
                var match = default(Pair<CfmChannel, Form>);
                
                if (this.FindPopup(id, channel, out match))
                {
                    return match.B.Size;
                }
                else
                {
                    var cfmChannel = BaseManager.DeviceFinder(id, channel);

                    if (cfmChannel != null)
                    {
                        return cfmChannel.Registry.PopupSize;
                    }
                }
            }
            catch
            {
                // CATCH all
            }

            return Size.Empty;
        }

        /// <summary>
        /// Same order as GetSize: form location, then Registry PopupLocation, then Point.Empty.
        /// </summary>
        Point IPopupManager.GetLocation(int id, int channel)
        {
            try
            {
                var match = default(Pair<CfmChannel, Form>);

                if (this.FindPopup(id, channel, out match))
                {
                    return match.B.Location;
                }
                else
                {
                    var cfmChannel = BaseManager.DeviceFinder(id, channel);

                    if (cfmChannel != null)
                    {
                        return cfmChannel.Registry.PopupLocation;
                    }
                }
            }
            catch
            {
                // CATCH all
            }

            return Point.Empty;
        }

        /// <summary>
        /// Reads only from a registered form, with no Registry fallback, so an unregistered channel
        /// gives string.Empty.
        /// </summary>
        string IPopupManager.GetName(int id, int channel)
        {
            try
            {
                var match = default(Pair<CfmChannel, Form>);

                if (this.FindPopup(id, channel, out match))
                {
                    return match.B.Name;
                }
            }
            catch
            {
                // CATCH all
            }

            return string.Empty;
        }

        /// <summary>
        /// Returns false both for a form that is not topmost and for a channel with no registered
        /// form.
        /// </summary>
        bool IPopupManager.GetTopMost(int id, int channel)
        {
            try
            {
                var match = default(Pair<CfmChannel, Form>);

                if (this.FindPopup(id, channel, out match))
                {
                    return match.B.TopMost;
                }
            }
            catch
            {
                // CATCH all
            }

            return false;
        }

        /// <summary>
        /// A channel without a form returns None, the same value as a form that has no border.
        /// </summary>
        FormBorderStyle IPopupManager.GetBorderStyle(int id, int channel)
        {
            try
            {
                var match = default(Pair<CfmChannel, Form>);

                if (this.FindPopup(id, channel, out match))
                {
                    return match.B.FormBorderStyle;
                }
            }
            catch
            {
                // CATCH all
            }

            return FormBorderStyle.None;
        }

        /// <summary>
        /// Counts registered forms rather than channels, so two forms added for one channel count
        /// as two.
        /// </summary>
        int IPopupManager.PopupCount
        {
            get { return this._channels.Count; }
        }

        /// <summary>
        /// The interface setters forward to private overloads, which are also what those overloads
        /// re-queue through BeginInvoke.
        /// </summary>
        void IPopupManager.SetSize(int id, int channel, Size size)
        {
            this.SetSize(id, channel, size);
        }

        void IPopupManager.SetLocation(int id, int channel, Point location)
        {
            this.SetLocation(id, channel, location);
        }

        void IPopupManager.SetName(int id, int channel, string name)
        {
            this.SetName(id, channel, name);
        }

        void IPopupManager.SetTopMost(int id, int channel, bool value)
        {
            this.SetTopMost(id, channel, value);
        }

        void IPopupManager.SetBorderStyle(int id, int channel, FormBorderStyle value)
        {
            this.SetBorderStyle(id, channel, value);
        }

        /// <summary>
        /// Off the control's thread it queues a call to itself with the same arguments and returns;
        /// that queued call takes the else branch. There it resizes the registered form, or else
        /// stores the size in the channel Registry.
        /// </summary>
        private void SetSize(int id, int channel, Size size)
        {
            try
            {
                if (BaseManager.Control.InvokeRequired)
                {
                    BaseManager.Control.BeginInvoke(new SetSizeHandler(this.SetSize), id, channel, size);
                }
                else
                {
                    var match = default(Pair<CfmChannel, Form>);

                    if (this.FindPopup(id, channel, out match))
                    {
                        match.B.Size = size;
                    }
                    else
                    {
                        var cfmChannel = BaseManager.DeviceFinder(id, channel);

                        if (cfmChannel != null)
                        {
                            cfmChannel.Registry.PopupSize = size;
                        }
                    }
                }
            }
            catch
            {
                // CATCH all
            }
        }

        /// <summary>
        /// Acts only on a registered form and sets both the Registry name and the form's Name;
        /// without a form nothing is stored, unlike size and location.
        /// </summary>
        private void SetName(int id, int channel, string name)
        {
            try
            {
                if (BaseManager.Control.InvokeRequired)
                {
                    BaseManager.Control.BeginInvoke(new SetNameHandler(this.SetName), id, channel, name);
                }
                else
                {
                    var match = default(Pair<CfmChannel, Form>);

                    if (this.FindPopup(id, channel, out match))
                    {
                        match.A.Registry.Name = name;

                        match.B.Name = name;
                    }
                }
            }
            catch
            {
                // CATCH all
            }
        }

        /// <summary>
        /// Marshals and falls back like SetSize: it moves the form, or else stores PopupLocation in
        /// the Registry.
        /// </summary>
        private void SetLocation(int id, int channel, Point location)
        {
            try
            {
                if (BaseManager.Control.InvokeRequired)
                {
                    BaseManager.Control.BeginInvoke(new SetLocationHandler(this.SetLocation), id, channel, location);
                }
                else
                {
                    var match = default(Pair<CfmChannel, Form>);

                    if (this.FindPopup(id, channel, out match))
                    {
                        match.B.Location = location;
                    }
                    else
                    {
                        var cfmChannel = BaseManager.DeviceFinder(id, channel);

                        if (cfmChannel != null)
                        {
                            cfmChannel.Registry.PopupLocation = location;
                        }
                    }
                }
            }
            catch
            {
                // CATCH all
            }
        }

        /// <summary>
        /// Applies only to a registered form; without one the value is dropped.
        /// </summary>
        private void SetTopMost(int id, int channel, bool value)
        {
            try
            {
                if (BaseManager.Control.InvokeRequired)
                {
                    BaseManager.Control.BeginInvoke(new SetBoolHandler(this.SetTopMost), id, channel, value);
                }
                else
                {
                    var match = default(Pair<CfmChannel, Form>);

                    if (this.FindPopup(id, channel, out match))
                    {
                        match.B.TopMost = value;
                    }
                }
            }
            catch
            {
                // CATCH all
            }
        }

        /// <summary>
        /// Applies only to a registered form and is marshaled like the other setters.
        /// </summary>
        private void SetBorderStyle(int id, int channel, FormBorderStyle value)
        {
            try
            {
                if (BaseManager.Control.InvokeRequired)
                {
                    BaseManager.Control.BeginInvoke(new SetBorderStyleHandler(this.SetBorderStyle), id, channel, value);
                }
                else
                {
                    var match = default(Pair<CfmChannel, Form>);

                    if (this.FindPopup(id, channel, out match))
                    {
                        match.B.FormBorderStyle = value;
                    }
                }
            }
            catch
            {
                // CATCH all
            }
        }

    }

}
