/*
 * Loops the SCI frame protocol back on itself: every frame it transmits is captured as bytes in
 * sent, and those bytes, possibly altered or prefixed, are fed back through the pipe, so each
 * decoded frame lands in received.
 */
using System.Collections.Generic;
using System.Linq;
using Fendemex.ComLibrary.Phoenix.Protocol.SciFrame;
using Xunit;

namespace Fendemex.ComLibrary.Phoenix.Scheduling.Tests
{
    public class SciFrameProtocolTests
    {
        private readonly List<byte[]> sent = new List<byte[]>();
        private readonly List<ProtocolFrame> received = new List<ProtocolFrame>();
        private readonly PipeConnection connection;
        private readonly Protocol.SciFrame.Protocol protocol;

        public SciFrameProtocolTests()
        {
            connection = new PipeConnection(sent.Add);
            protocol = new Protocol.SciFrame.Protocol(connection);
            protocol.FrameReceived += (s, e) => received.Add((ProtocolFrame)e.Frame);
            protocol.Start();
        }

        /// <summary>
        /// The wire bytes of the frame are the newest entry of sent, which TransmitFrame adds.
        /// </summary>
        private byte[] Build(SAPI sapi, byte[] payload)
        {
            protocol.TransmitFrame(new ProtocolFrame(sapi, payload, 0, payload.Length));
            return sent.Last();
        }

        [Fact]
        public void FrameBuiltByProtocolComesBackWithSameSapiAndPayload()
        {
            // The payload holds both special bytes, 0x7E and 0x7D, so escaping shows: they become
            // 7D 5E and 7D 5D, while 0x20 and 0x5E pass unchanged.
            byte[] payload = { 0x40, 0x7E, 0x00, 0x7D, 0x20, 0x5E };
            byte[] wire = Build(SAPI.NVM, payload);

            // Flags only at both ends; 7E and 7D inside are escaped; CRC-8/MAXIM over SAPI, control, data.
            Assert.Equal(new byte[] { 0x7E, 0x14, 0x03, 0x40, 0x7D, 0x5E, 0x00, 0x7D, 0x5D, 0x20, 0x5E }, wire.Take(11));
            Assert.Equal(0x7E, wire.Last());
            Assert.DoesNotContain((byte)0x7E, wire.Skip(1).Take(wire.Length - 2));

            connection.Feed(wire);

            ProtocolFrame frame = Assert.Single(received);
            Assert.Equal(SAPI.NVM, frame.Sapi);
            Assert.Equal(payload, frame.Buffer.Skip(frame.Offset).Take(frame.Count));
        }

        [Fact]
        public void FrameWithBadCrcIsDropped()
        {
            byte[] wire = Build(SAPI.SYS, new byte[] { 0x02 });
            byte[] bad = (byte[])wire.Clone();
            // Flips the low bit of the byte just before the closing flag, the end of the CRC on
            // the wire, so the frame no longer checks.
            bad[bad.Length - 2] ^= 0x01;

            connection.Feed(bad);
            Assert.Empty(received);

            // The intact copy still decodes, so a rejected frame leaves the receiver ready for the
            // next one.
            connection.Feed(wire);
            Assert.Single(received);
        }

        [Fact]
        public void FlagAfterEscapeDropsTheBrokenFrameAndKeepsTheNext()
        {
            byte[] wire = Build(SAPI.SYS, new byte[] { 0x02 });

            // An opening flag, two bytes and an escape 0x7D with nothing after it; the next feed
            // begins with a flag, which has to end this broken frame.
            connection.Feed(new byte[] { 0x7E, 0x00, 0x03, 0x7D });
            connection.Feed(wire);

            ProtocolFrame frame = Assert.Single(received);
            Assert.Equal(SAPI.SYS, frame.Sapi);
        }
    }
}
