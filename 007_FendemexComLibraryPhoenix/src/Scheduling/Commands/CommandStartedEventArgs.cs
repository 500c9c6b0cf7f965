/*
 * An EventArgs subclass that holds no data beyond its type.
 */
using System;

namespace Fendemex.ComLibrary.Phoenix.Scheduling.Commands
{
    public class CommandStartedEventArgs : EventArgs
    {
        public CommandStartedEventArgs()
        {
        }
    }
}
