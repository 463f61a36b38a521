/*
 * Tests BitmapConverter and IconConverter by the bytes they give. Each test paints an image in
 * memory with Image, passes the stream or a file path to a converter and reads the whole result
 * with ReadAll. The expected layouts are built from the painted pixels: a 5-byte header then RGB
 * rows for a bitmap, and a 5-byte header then the PNG's IDAT chunk for an icon. Refused input is
 * checked both ways: as false from CanConvert and as SDKLibraryException from Convert.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using DRADEVIO.OpenAPISDK.CommonLibrary;
using DRADEVIO.OpenAPISDK.UtilityLibrary.Convert;
using IconConverter = DRADEVIO.OpenAPISDK.UtilityLibrary.Convert.IconConverter;
using Xunit;

namespace Libraries.Tests
{
    public class ConverterTests
    {
        private static MemoryStream Image(int width, int height, ImageFormat format, Action<Bitmap> paint)
        {
            using (Bitmap bmp = new Bitmap(width, height, PixelFormat.Format32bppArgb))
            {
                paint(bmp);
                MemoryStream ms = new MemoryStream();
                bmp.Save(ms, format);
                // Rewound so that a converter reads the image from its first byte, since Save
                // leaves the position at the end.
                ms.Position = 0;
                return ms;
            }
        }

        private static byte[] ReadAll(Stream s)
        {
            MemoryStream ms = new MemoryStream();
            s.CopyTo(ms);
            return ms.ToArray();
        }

        [Fact]
        public void Bitmap_ConvertsToPanelBytes_TopRowFirstInRgbOrder()
        {
            // 4 px wide: the rows need no padding, so the last pixel byte is the last byte written.
            Color[] top = { Color.FromArgb(10, 20, 30), Color.FromArgb(40, 50, 60), Color.FromArgb(70, 80, 90), Color.FromArgb(1, 2, 3) };
            Color[] bottom = { Color.FromArgb(200, 0, 0), Color.FromArgb(0, 200, 0), Color.FromArgb(0, 0, 200), Color.FromArgb(9, 8, 7) };
            MemoryStream png = Image(4, 2, ImageFormat.Png, b =>
            {
                for (int x = 0; x < 4; x++)
                {
                    b.SetPixel(x, 0, top[x]);
                    b.SetPixel(x, 1, bottom[x]);
                }
            });

            byte[] bytes = ReadAll(new BitmapConverter().Convert(png));

            // Header: width 4 and height 2 as two-byte big-endian numbers, then 24. The pixels
            // follow, so the length is 5 + 4 * 2 * 3 = 29.
            Assert.Equal(new byte[] { 0, 4, 0, 2, 24 }, new[] { bytes[0], bytes[1], bytes[2], bytes[3], bytes[4] });
            Assert.Equal(5 + 4 * 2 * 3, bytes.Length);
            int pos = 5;
            foreach (Color c in top) { Assert.Equal(new byte[] { c.R, c.G, c.B }, new[] { bytes[pos], bytes[pos + 1], bytes[pos + 2] }); pos += 3; }
            foreach (Color c in bottom) { Assert.Equal(new byte[] { c.R, c.G, c.B }, new[] { bytes[pos], bytes[pos + 1], bytes[pos + 2] }); pos += 3; }

            // A file that another program holds open for reading only is read all the same.
            string path = Path.GetTempFileName();
            try
            {
                File.WriteAllBytes(path, png.ToArray());
                // This handle shares reading only, so the converter's own open succeeds only if it
                // asks for read access alone and lets this handle keep reading.
                using (new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    Assert.True(new BitmapConverter().CanConvert(path));
                    Assert.Equal(bytes, ReadAll(new BitmapConverter().Convert(path)));
                }
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void Bitmap_LargeImageIsShrunk_AndNonImageIsRefused()
        {
            byte[] bytes = ReadAll(new BitmapConverter().Convert(Image(560, 300, ImageFormat.Bmp, b => { })));
            // 560 x 300 comes out as 0x0118 = 280 by 150, half of each side, in the same header
            // layout.
            Assert.Equal(new byte[] { 0x01, 0x18, 0, 150, 24 }, new[] { bytes[0], bytes[1], bytes[2], bytes[3], bytes[4] });

            BitmapConverter converter = new BitmapConverter();
            Assert.False(converter.CanConvert(new MemoryStream(new byte[] { 1, 2, 3, 4 })));
            Assert.Throws<SDKLibraryException>(() => converter.Convert(new MemoryStream(new byte[] { 1, 2, 3, 4 })));
        }

        [Fact]
        public void Icon_ConvertsPngToIconBytes_WithIdatCrc()
        {
            byte[] png = Image(48, 48, ImageFormat.Png, b => b.SetPixel(3, 4, Color.Red)).ToArray();
            // The IDAT chunk in the PNG: its length, then "IDAT", its data and its own CRC.
            int idat = 8;
            while (System.Text.Encoding.ASCII.GetString(png, idat + 4, 4) != "IDAT")
            {
                // Each chunk is a 4-byte big-endian length, a 4-byte type, the data and a 4-byte
                // CRC, so the next chunk starts 12 + length bytes on. The walk starts at 8, past
                // the PNG signature.
                idat += 12 + ((png[idat] << 24) | (png[idat + 1] << 16) | (png[idat + 2] << 8) | png[idat + 3]);
            }
            int size = (png[idat] << 24) | (png[idat + 1] << 16) | (png[idat + 2] << 8) | png[idat + 3];

            byte[] icon = ReadAll(new IconConverter().Convert(new MemoryStream(png)));

            // Header: width and height 48 as two-byte big-endian numbers and a byte 8. Then come
            // the IDAT chunk's own length field and its type, 13 bytes in all.
            Assert.Equal(new byte[] { 0, 48, 0, 48, 8, png[idat], png[idat + 1], png[idat + 2], png[idat + 3], (byte)'I', (byte)'D', (byte)'A', (byte)'T' },
                new ArraySegment<byte>(icon, 0, 13));
            // The IDAT data alone, then the CRC of "IDAT" and the IDAT data, which is the chunk's own CRC.
            Assert.Equal(13 + size + 4, icon.Length);
            // The icon must hold the PNG's compressed data and its CRC byte for byte.
            Assert.Equal(new ArraySegment<byte>(png, idat + 8, size + 4), new ArraySegment<byte>(icon, 13, size + 4));
        }

        [Fact]
        public void Icon_RefusesOtherSizesAndNonPng()
        {
            IconConverter converter = new IconConverter();
            // Only the 64 x 80 PNG is accepted here; a square 32 x 32 and a 64 x 48 are refused. A
            // 48 x 48 BMP, the size the icon test accepts as PNG, makes Convert throw.
            Assert.False(converter.CanConvert(Image(32, 32, ImageFormat.Png, b => { })));
            Assert.False(converter.CanConvert(Image(64, 48, ImageFormat.Png, b => { })));
            Assert.True(converter.CanConvert(Image(64, 80, ImageFormat.Png, b => { })));
            Assert.Throws<SDKLibraryException>(() => converter.Convert(Image(48, 48, ImageFormat.Bmp, b => { })));
        }
    }
}
