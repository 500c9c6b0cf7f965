/*
 * Runs a command through a protocol handler within a session, given a timeout and a retry count,
 * returns a Result, and raises started and completed events.
 */
using System;
using Fendemex.ComLibrary.Phoenix.Protocol;

namespace Fendemex.ComLibrary.Phoenix.Scheduling.Commands
{
	public interface ICommand
	{
		event EventHandler<CommandStartedEventArgs> CommandStarted;
		
		event EventHandler<CommandCompletedEventArgs> CommandCompleted;
		
		Result Execute(IProtocolHandler protocolHandler, SessionData session, int timeout, int retry);
	}
}
