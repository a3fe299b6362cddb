/*
 * Pairs a connection string with its connection type, plus an arbitrary Tag object and an
 * assignable Click handler.
 */
using System;
using System.Windows.Forms;

using Talrenix.Communications;

namespace ForceView
{
    public class CommConnection
	{
        public CommConnection(string connectionString, ConnectionType connectionType)
		{
			ConnType = connectionType;
			ConnString = connectionString;
		}

        public object Tag { get; set;}
		public ConnectionType ConnType { get; set; }
		public string ConnString { get; set; }

		/// <summary>
		/// Click is a plain delegate field, not an event, so any holder can replace or invoke it
		/// directly.
		/// </summary>
		public EventHandler Click;
	}
}
