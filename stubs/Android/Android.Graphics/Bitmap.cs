// Stand-in for Android.Graphics: ARGB bitmaps in memory with PNG encoding and decoding
// (8-bit RGB/RGBA, not interlaced), BitmapFactory for the package's drawables, and Color.
using System;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace Android.Graphics
{
    public struct Color
    {
        private readonly int argb;

        public Color(int argb)
        {
            this.argb = argb;
        }

        public byte A => (byte)(argb >> 24);

        public byte R => (byte)(argb >> 16);

        public byte G => (byte)(argb >> 8);

        public byte B => (byte)argb;

        public static implicit operator int(Color color) => color.argb;
    }

    public static class BitmapFactory
    {
        public static Bitmap DecodeResource(Android.Content.Res.Resources res, int id)
        {
            using (var stream = res.OpenRawResource(id))
            {
                // This stub decodes only 8-bit RGB or RGBA non-interlaced PNG resources, and it
                // returns them at their stored size. Android also decodes palette, grayscale,
                // 16-bit and interlaced PNGs, JPEG and WebP, scales drawables to the screen
                // density, and returns null for data it cannot decode.
                return Bitmap.DecodePng(stream);
            }
        }
    }

    public sealed class Bitmap : IDisposable
    {
        private static readonly uint[] crcTable = CreateCrcTable();
        private int[] pixels;

        private Bitmap(int width, int height)
        {
            if (width <= 0 || height <= 0)
            {
                throw new ArgumentException("width and height must be > 0");
            }

            Width = width;
            Height = height;
            pixels = new int[width * height];
        }

        public int Width { get; }

        public int Height { get; }

        public static Bitmap CreateBitmap(int width, int height, Config config) => new Bitmap(width, height);

        public void SetPixel(int x, int y, Color color) => pixels[Index(x, y)] = color;

        public int GetPixel(int x, int y) => pixels[Index(x, y)];

        public bool Compress(CompressFormat format, int quality, Stream stream)
        {
            var raw = new MemoryStream();
            for (int y = 0; y < Height; y++)
            {
                raw.WriteByte(0);
                for (int x = 0; x < Width; x++)
                {
                    var c = new Color(pixels[y * Width + x]);
                    raw.Write(new[] { c.R, c.G, c.B, c.A }, 0, 4);
                }
            }

            var header = new byte[13];
            WriteInt(header, 0, Width);
            WriteInt(header, 4, Height);
            header[8] = 8;
            header[9] = 6;
            stream.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
            WriteChunk(stream, "IHDR", header);
            WriteChunk(stream, "IDAT", Zlib(raw.ToArray()));
            WriteChunk(stream, "IEND", new byte[0]);
            return true;
        }

        public void Dispose()
        {
            pixels = null;
        }

        internal static Bitmap DecodePng(Stream stream)
        {
            var reader = new BinaryReader(stream);
            reader.ReadBytes(8);
            var data = new MemoryStream();
            int width = 0, height = 0, colorType = 0;
            while (true)
            {
                var length = ReadInt(reader.ReadBytes(4), 0);
                var type = Encoding.ASCII.GetString(reader.ReadBytes(4));
                var chunk = reader.ReadBytes(length);
                reader.ReadBytes(4);
                if (type == "IHDR")
                {
                    width = ReadInt(chunk, 0);
                    height = ReadInt(chunk, 4);
                    colorType = chunk[9];
                    if (chunk[8] != 8 || (colorType != 2 && colorType != 6) || chunk[12] != 0)
                    {
                        throw new NotSupportedException("Only 8-bit RGB or RGBA PNGs without interlacing are decoded");
                    }
                }
                else if (type == "IDAT")
                {
                    data.Write(chunk, 0, chunk.Length);
                }
                else if (type == "IEND")
                {
                    break;
                }
            }

            int bpp = colorType == 6 ? 4 : 3, stride = width * bpp;
            var raw = new MemoryStream();
            data.Position = 2;
            using (var inflate = new DeflateStream(data, CompressionMode.Decompress))
            {
                inflate.CopyTo(raw);
            }

            var bytes = raw.ToArray();
            var bitmap = new Bitmap(width, height);
            var previous = new byte[stride];
            for (int y = 0; y < height; y++)
            {
                var row = new byte[stride];
                int filter = bytes[y * (stride + 1)];
                Array.Copy(bytes, y * (stride + 1) + 1, row, 0, stride);
                for (int i = 0; i < stride; i++)
                {
                    int a = i >= bpp ? row[i - bpp] : 0, b = previous[i], c = i >= bpp ? previous[i - bpp] : 0;
                    int p = a + b - c, pa = Math.Abs(p - a), pb = Math.Abs(p - b), pc = Math.Abs(p - c);
                    int predictor = filter == 1 ? a : filter == 2 ? b : filter == 3 ? (a + b) / 2 : filter == 4 ? (pa <= pb && pa <= pc ? a : pb <= pc ? b : c) : 0;
                    row[i] = (byte)(row[i] + predictor);
                }

                for (int x = 0; x < width; x++)
                {
                    int o = x * bpp, alpha = bpp == 4 ? row[o + 3] : 255;
                    bitmap.pixels[y * width + x] = (alpha << 24) | (row[o] << 16) | (row[o + 1] << 8) | row[o + 2];
                }

                previous = row;
            }

            return bitmap;
        }

        private int Index(int x, int y)
        {
            if (x < 0 || y < 0 || x >= Width || y >= Height)
            {
                throw new ArgumentException($"x ({x}) and y ({y}) must lie inside the {Width}x{Height} bitmap");
            }

            return y * Width + x;
        }

        private static byte[] Zlib(byte[] data)
        {
            var output = new MemoryStream();
            output.WriteByte(0x78);
            output.WriteByte(0x9C);
            using (var deflate = new DeflateStream(output, CompressionLevel.Optimal, true))
            {
                deflate.Write(data, 0, data.Length);
            }

            uint s1 = 1, s2 = 0;
            foreach (var b in data)
            {
                s1 = (s1 + b) % 65521;
                s2 = (s2 + s1) % 65521;
            }

            var adler = new byte[4];
            WriteInt(adler, 0, (int)((s2 << 16) | s1));
            output.Write(adler, 0, 4);
            return output.ToArray();
        }

        private static void WriteChunk(Stream stream, string type, byte[] data)
        {
            var typed = new byte[4 + data.Length];
            Encoding.ASCII.GetBytes(type, 0, 4, typed, 0);
            data.CopyTo(typed, 4);
            uint crc = 0xFFFFFFFF;
            foreach (var b in typed)
            {
                crc = crcTable[(crc ^ b) & 0xFF] ^ (crc >> 8);
            }

            var number = new byte[4];
            WriteInt(number, 0, data.Length);
            stream.Write(number, 0, 4);
            stream.Write(typed, 0, typed.Length);
            WriteInt(number, 0, (int)~crc);
            stream.Write(number, 0, 4);
        }

        private static uint[] CreateCrcTable()
        {
            var table = new uint[256];
            for (uint n = 0; n < 256; n++)
            {
                uint c = n;
                for (int k = 0; k < 8; k++)
                {
                    c = (c & 1) != 0 ? 0xEDB88320 ^ (c >> 1) : c >> 1;
                }

                table[n] = c;
            }

            return table;
        }

        private static void WriteInt(byte[] buffer, int offset, int value)
        {
            buffer[offset] = (byte)(value >> 24);
            buffer[offset + 1] = (byte)(value >> 16);
            buffer[offset + 2] = (byte)(value >> 8);
            buffer[offset + 3] = (byte)value;
        }

        private static int ReadInt(byte[] buffer, int offset)
        {
            return (buffer[offset] << 24) | (buffer[offset + 1] << 16) | (buffer[offset + 2] << 8) | buffer[offset + 3];
        }

        public sealed class Config
        {
            public static readonly Config Argb8888 = new Config();
        }

        public sealed class CompressFormat
        {
            public static readonly CompressFormat Png = new CompressFormat();
        }
    }
}
