using System.Collections.Generic;

namespace Fendemex.ComLibrary.Phoenix.Auxiliaries
{
    /// <summary>
    /// Predictive compression: output is a one-byte mask followed by the bytes the predictor
    /// missed, for each group of up to 8 input bytes. A set mask bit means the byte equals the one
    /// last seen after the same hash.
    /// </summary>
    public static class PredictorCompression
    {
        private const int HashBitCount = 8;

        private const int HashBitShift = 3;

        /// <summary>
        /// The hash is truncated to a byte, so it only depends on the last few input bytes.
        /// Example: hash 0x01 with data 0x41 gives (0x08 ^ 0x41) = 0x49.
        /// </summary>
        private static byte ComputeHash(byte hash, byte data) => (byte)(((hash << HashBitShift) ^ data));

        public static byte[] Compress(byte[] buffer, int offset, int length)
        {
            // The compressor and decompressor start from the same zeroed 256-entry history and
            // hash 0 and update both the same way; changing either side alone breaks round trips.
            var history = new byte[1 << HashBitCount];
            var outputData = new List<byte>();
            byte hash = 0;
            while (length > 0)
            {
                // the directly stored bytes
                var bytes = new byte[8];
                var nbytes = 0;

                // mask of stored and guessed bytes
                byte mask = 0;

                // loop from 1 to 128
                for (byte bit = 1; bit > 0 && length > 0; length--, bit <<= 1)
                {
                    // A miss stores the byte both in the history and in the output, so the
                    // decompressor can rebuild the same history from the literals it reads.
                    if (history[hash] == buffer[offset])
                    {
                        // OK, the predictor was right, so remember that
                        mask |= bit;
                    }
                    else
                    {
                        // update the hash table and the byte  flags
                        history[hash] = buffer[offset];
                        bytes[nbytes] = buffer[offset];
                        nbytes++;
                    }

                    // The hash advances on every byte, guessed or literal, on both sides.
                    hash = ComputeHash(hash, buffer[offset]);
                    offset++;
                }

                // spit out the mask now, then the data bytes we've stored
                outputData.Add(mask);

                for (var i = 0; i < nbytes; i++)
                {
                    outputData.Add(bytes[i]);
                }
            }

            return outputData.ToArray();
        }

        /// <summary>
        /// An empty input returns an empty array. The last group may be short, so the output length
        /// comes from the literals actually present, not a stored count.
        /// </summary>
        public static byte[] Decompress(byte[] buffer, int offset, int length)
        {
            var history = new byte[1 << HashBitCount];
            var outputData = new List<byte>();
            byte hash = 0;

            while (length > 0)
            {
                var mask = buffer[offset];

                offset++;
                length--;

                // loop from 1 bit up to the max of 128; stop early if the buffer is empty
                for (byte bit = 1; bit > 0; bit <<= 1)
                {
                    byte data;
                    // A mask bit for a guessed byte needs no input, so guesses after the last
                    // literal are still produced while bits remain; trailing set bits of a short
                    // final group can add extra bytes.
                    if ((mask & bit) > 0)
                    {
                        // OK, the guess was great!
                        data = history[hash];
                    }
                    else
                    {
                        // Umm, no, we need to take a byte from the buffer
                        if (length == 0)
                        {
                            // Input ran out in the middle of a group; stop this group here instead
                            // of reading past the buffer.
                            break;
                        }

                        data = buffer[offset];

                        history[hash] = data;
                        length--;
                        offset++;
                    }

                    hash = ComputeHash(hash, data);
                    outputData.Add(data);
                }
            }

            return outputData.ToArray();
        }
    }
}
