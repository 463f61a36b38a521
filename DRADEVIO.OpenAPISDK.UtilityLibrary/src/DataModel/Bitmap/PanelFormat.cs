/*
 * Holds the converted panel image and serializes it as a short size header followed by the pixel
 * bytes.
 */
using System;

namespace DRADEVIO.OpenAPISDK.UtilityLibrary.Convert.DataModel.Bitmap
{
    [Serializable]
    internal struct PanelFormat
    {
        public ushort m_Width;
        public ushort m_Height;
        public Int16 m_BitCount;
        public byte[] m_Data;
        public byte[] ToBytes()
        {
            // The array is 5 bytes longer than the data. Width goes at 0-1, height at 2-3 and
            // BitCount at 4-5, all in BitConverter order. pos then steps back one, so the data
            // starts at offset 5 and overwrites the second BitCount byte. For BitCount 24 on a
            // little-endian machine that overwritten byte is zero, which leaves 24 at offset 4. A
            // null m_Data throws.
            byte[] data = new byte[6 + m_Data.Length - 1];
            long pos = 0;
            byte[] width = BitConverter.GetBytes(m_Width);
            System.Array.Copy(width, 0, data, pos, width.Length);
            pos += width.Length;
            byte[] height = BitConverter.GetBytes(m_Height);
            System.Array.Copy(height, 0, data, pos, height.Length);
            pos += height.Length;
            byte[] bitcount = BitConverter.GetBytes(m_BitCount);
            System.Array.Copy(bitcount, 0, data, pos, bitcount.Length);
            pos += bitcount.Length - 1;
            for (int i = 0; i < Data.Length; i++)
            {
                data[pos + i] = Data[i];
            }
            return data;
        }
        public ushort Width
        {
            get { return m_Width; }
            set { m_Width = value; }
        }
        public ushort Height
        {
            get { return m_Height; }
            set { m_Height = value; }
        }
        public Int16 BitCount
        {
            get { return m_BitCount; }
            set { m_BitCount = value; }
        }
        public byte[] Data
        {
            get { return m_Data; }
            set { m_Data = value; }
        }
    }
}
