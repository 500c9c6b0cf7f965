/*
 * Holds an IV and a key fixed at construction, plus transmit and receive counters with public
 * setters. Nothing here checks the arrays or their lengths.
 */
namespace Fendemex.ComLibrary.Phoenix.Protocol
{
    public class SessionData
    {
        public byte[] Iv
        {
            get; 
            private set;
        }

        public byte[] Key
        {
            get;
            private set;
        }

        public int TransmitCount
        {
            get;
            set;
        }

        public int ReceiveCount
        {
            get;
            set;
        }

        public SessionData(byte[] iv, byte[] key)
        {
            this.Iv = iv;
            this.Key = key;
        }
    }
}
