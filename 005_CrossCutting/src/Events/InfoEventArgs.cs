/*
 * Event payload that carries one read-only InfoState, set once in the constructor; the
 * project-level info payloads derive from it.
 */
using System;
using CrossCutting.Enums;

namespace CrossCutting.Events
{
    public class InfoEventArgs : EventArgs
    {
        public InfoEventArgs(InfoState info)
        {
            Info = info;
        }

        public InfoState Info { get; }
    }
}
