// Stands in for the company server's stored files: blank placeholder images and floor-plan tile sets made on the spot.
using System;
using System.IO;
using System.IO.Compression;
using SQLite;

namespace Server
{
    public static class Placeholders
    {
        /// <summary>A blank light-grey PNG of the given size.</summary>
        public static byte[] Png(int width, int height)
        {
            width = Math.Max(width, 1);
            height = Math.Max(height, 1);
            var raw = new byte[(width * 3 + 1) * height];
            for (var y = 0; y < height; y++)
                Array.Fill(raw, (byte)0xEE, y * (width * 3 + 1) + 1, width * 3);
            var pixels = new MemoryStream();
            using (var zlib = new ZLibStream(pixels, CompressionLevel.Optimal, true))
                zlib.Write(raw);

            var png = new MemoryStream();
            png.Write(new byte[] { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A });
            var header = new byte[13];
            WriteBigEndian(header, 0, (uint)width);
            WriteBigEndian(header, 4, (uint)height);
            header[8] = 8; // bit depth
            header[9] = 2; // truecolour
            Chunk(png, "IHDR", header);
            Chunk(png, "IDAT", pixels.ToArray());
            Chunk(png, "IEND", Array.Empty<byte>());
            return png.ToArray();
        }

        /// <summary>An MBTiles set (SQLite) holding a blank 256-pixel tile for every tile of each zoom level.</summary>
        public static byte[] MbTiles(int minZoom, int maxZoom)
        {
            var path = Path.Combine(Path.GetTempPath(), "tiles-" + Guid.NewGuid().ToString("N") + ".mbtiles");
            var tile = Png(256, 256);
            using (var db = new SQLiteConnection(path))
            {
                db.Execute("CREATE TABLE metadata (name text, value text)");
                db.Execute("CREATE TABLE tiles (zoom_level integer, tile_column integer, tile_row integer, tile_data blob)");
                foreach (var (name, value) in new[] { ("name", "floor plan"), ("format", "png"), ("minzoom", minZoom.ToString()), ("maxzoom", maxZoom.ToString()) })
                    db.Execute("INSERT INTO metadata VALUES (?, ?)", name, value);
                for (var zoom = minZoom; zoom <= maxZoom; zoom++)
                    for (var x = 0; x < 1 << zoom; x++)
                        for (var y = 0; y < 1 << zoom; y++)
                            db.Execute("INSERT INTO tiles VALUES (?, ?, ?, ?)", zoom, x, y, tile);
            }
            var bytes = File.ReadAllBytes(path);
            File.Delete(path);
            return bytes;
        }

        static void Chunk(Stream png, string type, byte[] data)
        {
            var buffer = new byte[12 + data.Length];
            WriteBigEndian(buffer, 0, (uint)data.Length);
            for (var i = 0; i < 4; i++) buffer[4 + i] = (byte)type[i];
            data.CopyTo(buffer, 8);
            WriteBigEndian(buffer, 8 + data.Length, Crc32(buffer, 4, 4 + data.Length));
            png.Write(buffer);
        }

        static uint Crc32(byte[] bytes, int offset, int count)
        {
            var crc = 0xFFFFFFFFu;
            for (var i = offset; i < offset + count; i++)
            {
                crc ^= bytes[i];
                for (var bit = 0; bit < 8; bit++)
                    crc = (crc & 1) != 0 ? 0xEDB88320u ^ (crc >> 1) : crc >> 1;
            }
            return ~crc;
        }

        static void WriteBigEndian(byte[] buffer, int offset, uint value)
        {
            buffer[offset] = (byte)(value >> 24);
            buffer[offset + 1] = (byte)(value >> 16);
            buffer[offset + 2] = (byte)(value >> 8);
            buffer[offset + 3] = (byte)value;
        }
    }
}
