/*
 * Requests a menu list with a one-byte frame on SAPI.MSM. On a matching reply it copies the
 * length-prefixed payload into MenuList, which stays null until a reply is accepted.
 */
using Fendemex.ComLibrary.Phoenix.Protocol;
using Fendemex.ComLibrary.Phoenix.Protocol.SciFrame;

namespace Fendemex.ComLibrary.Phoenix.Scheduling.Commands
{
    public class CommandMenuList : Command
    {
        private byte[] menuList;

        public byte[] MenuList
        {
            get { return this.menuList; }
        }


        protected override Result Send()
        {
            var buffer = new byte[1];
            buffer[0] = 0x01;

            return TransmitFrame(new ProtocolFrame(SAPI.MSM, buffer, 0, buffer.Length));
        }

        protected override Result ReceiveFrame(IProtocolFrame frame)
        {
            if (frame.GetType() != typeof(ProtocolFrame))
            {
                return Result.None;
            }

            var protocolFrame = (ProtocolFrame)frame;

            if (protocolFrame.Sapi != SAPI.MSM)
            {
                return Result.None;
            }

            // A reply whose first byte is not the 0x01 sent by Send belongs to another command and
            // yields Result.None.
            if (protocolFrame.Buffer[protocolFrame.Offset] != 0x01)
            {
                return Result.None;
            }

            // Byte 1 gives the payload length N, so the frame must hold the command byte, the
            // length byte and N data bytes. Example: 01 03 aa bb cc has a Count of 5, which meets
            // 2 + 3, and yields a three-byte MenuList.
            if (protocolFrame.Count < 2 + protocolFrame.Buffer[protocolFrame.Offset + 1])
            {
                return Result.DataInvalid;
            }

            menuList = new byte[protocolFrame.Buffer[protocolFrame.Offset + 1]];
            System.Array.Copy(protocolFrame.Buffer, protocolFrame.Offset + 2, menuList, 0, protocolFrame.Buffer[protocolFrame.Offset + 1]);

            return  Result.Success;
        }
    }
}
