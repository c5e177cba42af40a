/*
 * Event payload that carries one read-only ErrorState, set once in the constructor; the project,
 * QR code and sync error payloads derive from it.
 */
using System;
using CrossCutting.Enums;

namespace CrossCutting.Events
{
    public class ErrorEventArgs : EventArgs
    {
        public ErrorEventArgs(ErrorState error)
        {
            Error = error;
        }

        public ErrorState Error { get; }
    }
}
