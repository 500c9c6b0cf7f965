using Fendemex.ComLibrary.Phoenix;
using Fendemex.ComLibrary.Phoenix.Protocol;
using Fendemex.ComLibrary.Phoenix.Scheduling.Commands;
using Fendemex.ComLibrary.Phoenix.Protocol.SciFrame;
using Fendemex.ComLibrary.Phoenix.Auxiliaries;
using System;

namespace Fendemex.Mobile.Squad.BusinessLogic.Customization.Commands
{
	/// <summary>
	/// Reads from the device which bundles are configured, one bool per bundle index.
	/// </summary>
	class CommandBundleList : Command
	{
        public bool[] BundleList { get; private set; }

        protected override Result Send()
        {
            byte[] buffer = new byte[1]; // 0x00: READ, 0x01: WRITE - We always read the current configuration

            ProtocolFrame txFrame = new ProtocolFrame(SAPI.ChannelControl, buffer, 0, buffer.Length);

            return this.TransmitFrame(txFrame);
        }

        protected override Result ReceiveFrame(IProtocolFrame frame)
        {
            // Only react on the receipt of a ProtocolFrame for SAPI ChannelControl while receiving a response.
            if (frame.GetType() != typeof(ProtocolFrame))
            {
                return Result.None;
            }

            ProtocolFrame protocolFrame = (ProtocolFrame)frame;

            // The SciFrame must have SAPI ChannelControl.
            if (protocolFrame.Sapi != SAPI.ChannelControl)
            {
                return Result.None;
            }

            // The first payload byte (BundleConfigurationFlag) must be zero.
            if (protocolFrame.Buffer[protocolFrame.Offset] != 0)
            {
                return Result.None;
            }

            // The payload must consist of at least a BundleConfigurationFlag and a 16-bit BundleCount.
            if (protocolFrame.Count < protocolFrame.Offset + 3)
            {
                return Result.DataIncomplete;
            }

            // The bundle count is the 16-bit big-endian value right after the flag byte, at
            // Offset+1 and Offset+2.
            this.BundleList = new bool[BufferAccess.ReadUInt16BigEndian(protocolFrame.Buffer, protocolFrame.Offset + 1)];

            // The bitmap takes one bit per bundle, rounded up to whole bytes. Example: 10 bundles
            // need (10+7)/8 = 2 bytes, so Count must be at least Offset+5.
            if (protocolFrame.Count < protocolFrame.Offset + 3 + (this.BundleList.Length + 7) / 8)
            {
                return Result.DataIncomplete;
            }

            for (int i = 0; i < this.BundleList.Length; i++)
            {
                var byteIndex = protocolFrame.Offset + 3 + (i / 8);  // +3 since we need to skip the configuration flag and the count field
                // Bits are least significant first within each byte. Example: bundle 9 is in byte
                // Offset+4 with mask 1<<1 = 0x02.
                var bitMask = 1 << (i % 8);

                this.BundleList[i] = (protocolFrame.Buffer[byteIndex] & bitMask) != 0;
            }

            return Result.Success;
        }
    }
}
