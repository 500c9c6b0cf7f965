/*
 * Contract for a byte-level link: it sends a range of a buffer, holds a timeout and a propagation
 * delay, reports its state and raises receive and transmit events.
 */
using System;

namespace Fendemex.ComLibrary.Phoenix.Driver
{
	public interface IConnection
	{
		int TransmitTimeout
		{
			get;
			set;
		}

		int PropagationDelay
		{
			get;
			set;
		}

		bool RequireWakeup
		{
			get;
		}

	    bool IsOpen
	    {
	        get;
	    }

        void TransmitData(byte[] buffer, int offset, int count);

		event EventHandler<DataReceivedEventArgs> DataReceived;

		event EventHandler<DataTransmitedEventArgs> DataTransmited;
	}
}
