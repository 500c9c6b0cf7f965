using System;
using System.Security.Cryptography;

namespace Fendemex.ComLibrary.Phoenix.Auxiliaries
{
    /// <summary>
    /// AES in counter mode. The 16-byte <see cref="Counter"/> is encrypted with AES (ECB, no padding)
    /// to give 16 key stream bytes, which are XOR-ed with the data; the counter is then incremented as
    /// a big-endian 128-bit number. Encryption and decryption are the same operation, and any data
    /// length is accepted (no padding).
    /// </summary>
    public class AesCtr : SymmetricAlgorithm
    {
        private byte[] counter = new byte[16];

        /// <summary>
        /// Initial counter block (16 bytes), e.g. a 13-byte IV followed by the frame counter.
        /// </summary>
        public byte[] Counter
        {
            // Copies in both directions, so a caller holding the array cannot change the counter
            // that later transforms start from.
            get { return (byte[])this.counter.Clone(); }
            set
            {
                if ((value == null) || (value.Length != 16))
                {
                    throw new ArgumentException("Counter must be exactly 16 bytes", nameof(value));
                }
                this.counter = (byte[])value.Clone();
            }
        }

        public AesCtr()
        {
            this.LegalBlockSizesValue = new[] { new KeySizes(128, 128, 0) };
            // Keys of 128, 192 or 256 bits.
            this.LegalKeySizesValue = new[] { new KeySizes(128, 256, 64) };
            this.BlockSizeValue = 128;
            this.KeySizeValue = 128;
        }

        /// <summary>
        /// Each transform copies the counter and advances only its copy; Counter itself never
        /// moves, so two transforms created without setting it produce the same key stream.
        /// </summary>
        public override ICryptoTransform CreateEncryptor() => new CtrTransform(this.Key, this.counter);

        public override ICryptoTransform CreateDecryptor() => new CtrTransform(this.Key, this.counter);

        /// <summary>
        /// A given rgbIV replaces the counter and must be 16 bytes; null falls back to Counter.
        /// </summary>
        public override ICryptoTransform CreateEncryptor(byte[] rgbKey, byte[] rgbIV) => new CtrTransform(rgbKey, rgbIV ?? this.counter);

        public override ICryptoTransform CreateDecryptor(byte[] rgbKey, byte[] rgbIV) => new CtrTransform(rgbKey, rgbIV ?? this.counter);

        public override void GenerateKey()
        {
            // KeySize 128 gives a 16-byte key.
            this.KeyValue = new byte[this.KeySizeValue / 8];
            using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
            {
                rng.GetBytes(this.KeyValue);
            }
        }

        public override void GenerateIV()
        {
            this.IVValue = new byte[16];
        }

        private sealed class CtrTransform : ICryptoTransform
        {
            private readonly Aes aes;
            private readonly ICryptoTransform block;
            private readonly byte[] counter;
            private readonly byte[] stream = new byte[16];
            /// <summary>
            /// Starting at 16 makes the first byte produce a key stream block; unused key stream
            /// bytes carry into the next call, so data may be split at any byte.
            /// </summary>
            private int streamPosition = 16;

            public CtrTransform(byte[] key, byte[] counter)
            {
                this.aes = Aes.Create();
                // ECB without padding encrypts exactly one 16-byte counter block per call; the
                // zero IV is ignored in ECB.
                this.aes.Mode = CipherMode.ECB;
                this.aes.Padding = PaddingMode.None;
                this.block = this.aes.CreateEncryptor(key, new byte[16]);
                this.counter = (byte[])counter.Clone();
            }

            public int InputBlockSize => 16;

            public int OutputBlockSize => 16;

            public bool CanTransformMultipleBlocks => true;

            /// <summary>
            /// Not reusable because the counter and key stream position advance with every byte.
            /// </summary>
            public bool CanReuseTransform => false;

            public int TransformBlock(byte[] inputBuffer, int inputOffset, int inputCount, byte[] outputBuffer, int outputOffset)
            {
                for (int i = 0; i < inputCount; i++)
                {
                    if (this.streamPosition == 16)
                    {
                        this.block.TransformBlock(this.counter, 0, 16, this.stream, 0);
                        // Big-endian increment with carry, e.g. ...00 FF becomes ...01 00; all FF
                        // wraps to all zero.
                        for (int c = 15; (c >= 0) && (++this.counter[c] == 0); c--)
                        {
                        }
                        this.streamPosition = 0;
                    }
                    outputBuffer[outputOffset + i] = (byte)(inputBuffer[inputOffset + i] ^ this.stream[this.streamPosition++]);
                }
                return inputCount;
            }

            public byte[] TransformFinalBlock(byte[] inputBuffer, int inputOffset, int inputCount)
            {
                // Any length is accepted, and zero gives an empty array.
                var output = new byte[inputCount];
                TransformBlock(inputBuffer, inputOffset, inputCount, output, 0);
                return output;
            }

            public void Dispose()
            {
                this.block.Dispose();
                this.aes.Dispose();
            }
        }
    }
}
