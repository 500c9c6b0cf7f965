/*
 * Holds one SciFrame payload with its SAPI and an encrypted flag, and converts between the plain
 * and the AES-CTR encrypted form. Encrypt compresses the payload with PredictorCompression and
 * encrypts it under a counter built from the session IV and transmit count. It puts the two
 * counter bytes in front of the ciphertext. Decrypt reads those two bytes back to rebuild the
 * counter, decrypts the rest and decompresses it. Both return a new frame and leave this one
 * unchanged.
 */
namespace Fendemex.ComLibrary.Phoenix.Protocol.SciFrame
{
    using System;
    using System.IO;
    using System.Security.Cryptography;
    using Auxiliaries;


    /// <summary />
    public class ProtocolFrame : IProtocolFrame
    {
        /// <summary />
        public bool IsEncrypted
        {
            get;
            private set;
        }

        /// <summary />
        public SAPI Sapi
        {
            get;
            private set;
        }

        /// <summary />
        public byte[] Buffer
        {
            get;
            private set;
        }

        /// <summary />
        public int Offset
        {
            get;
            private set;
        }

        /// <summary />
        public int Count
        {
            get;
            private set;
        }


        /// <summary />
        /// <param name="sapi"/>
        /// <param name="buffer"/>
        /// <param name="offset"/>
        /// <param name="count"/>
        public ProtocolFrame(SAPI sapi, byte[] buffer, int offset, int count)
            : this(sapi, buffer, offset, count, false)
        { }


        /// <summary />
        /// <param name="sapi"/>
        /// <param name="buffer"/>
        /// <param name="offset"/>
        /// <param name="count"/>
        /// <param name="isEncrypted"/>
        public ProtocolFrame(SAPI sapi, byte[] buffer, int offset, int count, bool isEncrypted)
        {
            this.Sapi = sapi;
            // The slice is copied into a private array, so Offset is always 0 and later changes to
            // the caller's buffer do not reach the frame.
            this.Buffer = new byte[count];
            this.Offset = 0;
            this.Count = count;
            this.IsEncrypted = isEncrypted;
            Array.Copy(buffer, offset, this.Buffer, this.Offset, count);
        }


        /// <summary />
        /// <returns/>
        public ProtocolType GetProtocolType()
        {
            return ProtocolType.SciFrame;
        }


        /// <summary />
        /// <param name="session"/>
        /// <returns/>
        public IProtocolFrame Decrypt(SessionData session)
        {
            if (session == null)
            {
                throw new ArgumentNullException("session");
            }

            // Both conversions need a 13-byte IV and at least 16 key bytes; only the first 16 key
            // bytes are used.
            if ((session.Iv == null) ||
                (session.Iv.Length != 13))
            {
                throw new ArgumentException("Initialization vector must be exactly 13 bytes", "session");
            }

            if ((session.Key == null) ||
                (session.Key.Length < 16))
            {
                throw new ArgumentException("Key must be at least 16 bytes", "session");
            }

            // The first two payload bytes are the counter, and the remaining Count − 2 bytes are
            // ciphertext.
            byte[] compressedFrame = new byte[this.Count - 2];

            // The 16-byte counter block is the 13 IV bytes, then the two counter bytes from the
            // frame, then a last byte left at zero. Encrypt builds the same layout.
            byte[] counter = new byte[16];
            Array.Copy(session.Iv, 0, counter, 0, session.Iv.Length);
            Array.Copy(this.Buffer, 0 /* first two bytes contain the counter */, counter, session.Iv.Length, 2);

            byte[] key = new byte[16];
            Array.Copy(session.Key, key, key.Length);

            using (AesCtr aesctr = new AesCtr())
            {
                aesctr.Key = key;
                aesctr.Counter = counter;

                using (MemoryStream istream = new MemoryStream(this.Buffer, 2, compressedFrame.Length))
                using (CryptoStream cstream = new CryptoStream(istream, aesctr.CreateDecryptor(), CryptoStreamMode.Read))
                {
                    // A short read from the crypto stream yields null instead of a frame.
                    // Otherwise the plaintext is decompressed and returned as an unencrypted frame
                    // with the same SAPI.
                    if (cstream.Read(compressedFrame, 0, compressedFrame.Length) == compressedFrame.Length)
                    {
                        byte[] frame = PredictorCompression.Decompress(compressedFrame, 0, compressedFrame.Length);

                        return new ProtocolFrame(this.Sapi, frame, 0, frame.Length, false);
                    }

                    return (null);
                }
            }
        }


        /// <summary />
        /// <param name="session"/>
        /// <returns/>
        public IProtocolFrame Encrypt(SessionData session)
        {
            if (session == null)
            {
                throw new ArgumentNullException("session");
            }

            if ((session.Iv == null) ||
                (session.Iv.Length != 13))
            {
                throw new ArgumentException("Initialization vector must be exactly 13 bytes", "session");
            }

            if ((session.Key == null) ||
                (session.Key.Length < 16))
            {
                throw new ArgumentException("Key must be at least 16 bytes", "session");
            }

            // Compression comes before encryption, and the 4096-byte limit applies to the
            // compressed size, not to Count.
            byte[] compressedFrame = PredictorCompression.Compress(this.Buffer, 0, this.Count);

            if (compressedFrame.Length > (4096))
            {
                throw new InvalidOperationException(
                    "Frames that with more than 4096 compressed bytes of data cannot be encrypted");
            }

            byte[] encryptedFrame = new byte[compressedFrame.Length + 2];

            byte[] counter = new byte[16];

            Array.Copy(session.Iv, 0, counter, 0, session.Iv.Length);
            // Counter bytes 13 and 14 hold TransmitCount modulo 65535, big-endian; a count of
            // 70000 gives 4465, written as 0x11 0x71.
            BufferAccess.WriteUInt16BigEndian((ushort)(session.TransmitCount % ushort.MaxValue), counter, session.Iv.Length);

            byte[] key = new byte[16];
            Array.Copy(session.Key, key, key.Length);

            using (AesCtr aesctr = new AesCtr())
            {
                aesctr.Key = key;
                aesctr.Counter = counter;

                using (MemoryStream ostream = new MemoryStream(encryptedFrame, true /* write */))
                using (CryptoStream cstream = new CryptoStream(ostream, aesctr.CreateEncryptor(), CryptoStreamMode.Write))
                {
                    // The two counter bytes go straight to the underlying stream ahead of any
                    // ciphertext, so the output starts with them in clear. The
                    // compressedFrame.Length encrypted bytes follow, and together they fill
                    // encryptedFrame exactly.
                    ostream.Write(counter, session.Iv.Length, 2);
                    cstream.Write(compressedFrame, 0, compressedFrame.Length);
                    // Makes the crypto stream write its last transformed bytes before the frame is
                    // built from encryptedFrame.
                    cstream.FlushFinalBlock();

                    return new ProtocolFrame(this.Sapi, encryptedFrame, 0, encryptedFrame.Length, true);
                }
            }
        }
    }
}
