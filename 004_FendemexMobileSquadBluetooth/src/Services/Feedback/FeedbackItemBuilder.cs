/*
 * Assembles a feedback item from bytes that arrive in pieces for three fields. Payload bytes need
 * host name bytes and no port bytes yet, and port bytes need both of the others; bytes out of
 * order are refused with false. New host name bytes that arrive after payload or port bytes
 * discard the old item and start a fresh one. TryBuild succeeds only when all three fields hold
 * bytes.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Arendi.DotNETLibrary.Utility;

namespace Fendemex.Mobile.Squad.Bluetooth.Services.Feedback
{
  public class FeedbackItemBuilder
  {
    private readonly List<byte> hostnameData;
    private readonly List<byte> payloadData;
    private readonly List<byte> portData;

    public FeedbackItemBuilder()
    {
      this.hostnameData = new List<byte>();
      this.payloadData = new List<byte>();
      this.portData = new List<byte>();
    }

    public bool TryBuild(out FeedbackItem feedbackItem)
    {
      if (!this.hostnameData.Any() || !this.payloadData.Any() || !this.portData.Any())
      {
        feedbackItem = null;
        return false;
      }
      // Both text fields are decoded as UTF-8 from the bytes collected so far.
      feedbackItem = new FeedbackItem { HostName = this.AsString(this.hostnameData.ToArray()), Payload = this.AsString(this.payloadData.ToArray()), Port = this.AsNumber(this.portData.ToArray()) };
      return true;
    }

    public void AddHostnameBytes(byte[] data)
    {
      if (this.payloadData.Any() || this.portData.Any())
      {
        this.Reset();
      }
      this.hostnameData.AddRange(data);
    }

    public bool AddPayloadBytes(byte[] data)
    {
      if (!this.hostnameData.Any() || this.portData.Any())
      {
        return false;
      }
      this.payloadData.AddRange(data);
      return true;
    }

    public bool AddPortBytes(byte[] data)
    {
      if (!this.hostnameData.Any() || !this.payloadData.Any())
      {
        return false;
      }
      this.portData.AddRange(data);
      return true;
    }

    public void Reset()
    {
      this.hostnameData.Clear();
      this.payloadData.Clear();
      this.portData.Clear();
    }

    private string AsString(byte[] data) => Encoding.UTF8.GetString(data, 0, data.Length);

    /// <summary>
    /// Reads the first two bytes as big-endian, so 0x1F 0x90 gives 8080. Port bytes after the first
    /// two are not used.
    /// </summary>
    private int AsNumber(byte[] data) => BufferAccess.ReadUInt16BigEndian(data, 0);
  }
}
