/*
 * Sends frames over the connection it exposes and raises events for frames received and
 * transmitted; the expected receive protocol can be changed.
 */
using System;
using Fendemex.ComLibrary.Phoenix.Driver;

namespace Fendemex.ComLibrary.Phoenix.Protocol
{
	public interface IProtocolHandler
	{
    	event EventHandler<FrameReceivedEventArgs> FrameReceived;

    	event EventHandler<FrameTransmitedEventArgs> FrameTransmited;

		ProtocolType ReceiveProtocol
		{
			get;
			set;
		}

		IConnection Connection
		{
			get;
		}

		void TransmitFrame(IProtocolFrame frame);
	}
}
