/*
 * Carries the selected item string for an execute event, together with a writable Cancel flag.
 */
namespace ForceView.Forms
{
    using System;

    public class ExecuteEventArgs : EventArgs
    {
        public string SelectedItem { get; private set; }

        public bool Cancel{get;set;}

        internal ExecuteEventArgs(string selectedItem)
        {
            SelectedItem = selectedItem;
        }
    }
}
