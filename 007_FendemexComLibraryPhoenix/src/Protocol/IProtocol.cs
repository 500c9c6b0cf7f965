using System;

namespace Fendemex.ComLibrary.Phoenix.Protocol
{
	/// <summary>
	/// Definition of a marker interface for the protocol which is directly called.
	/// </summary>
	public interface IProtocol
	{
		/// <summary>
		/// FrameReceived and FrameTransmited are raised only between Start and Stop, as the Start
		/// and Stop pair implies.
		/// </summary>
		event EventHandler<FrameReceivedEventArgs> FrameReceived;

		event EventHandler<FrameTransmitedEventArgs> FrameTransmited;

		void Start();

		void Stop();

		void TransmitFrame(IProtocolFrame frame);

		ProtocolType GetProtocolType();
	}
}
