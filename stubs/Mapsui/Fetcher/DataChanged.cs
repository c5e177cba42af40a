// Stands in for Mapsui: the notice a layer raises when its data changed or a fetch ended.
using System;

namespace Mapsui.Fetcher
{
    public delegate void DataChangedEventHandler(object sender, DataChangedEventArgs e);

    public class DataChangedEventArgs : EventArgs
    {
        public DataChangedEventArgs()
        {
        }

        public DataChangedEventArgs(Exception error, bool cancelled)
        {
            Error = error;
            Cancelled = cancelled;
        }

        public Exception Error { get; }
        public bool Cancelled { get; }
    }
}
