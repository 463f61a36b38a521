using System;
using System.Runtime.InteropServices;

namespace DRADEVIO.OpenAPISDK.UtilityLibrary.Convert.DataModel.Bitmap
{
    [Serializable]
    internal class BitmapFormat
    {
        /// <summary>Signature Type</summary>
        private ushort m_Type;
        /// <summary>File Size</summary>
        private uint m_FileSize;
        /// <summary>Reserved</summary>
        private ushort m_Reserved1;
        /// <summary>Reserved</summary>
        private ushort m_Reserved2;
        /// <summary>Bitmap Data Position</summary>
        private uint m_OffBits;
        /// <summary>BitmapInfoHeader Size</summary>
        private uint m_HeaderSize;
        /// <summary>Bitmap Width</summary>
        private uint m_Width;
        /// <summary>Bitmap Height</summary>
        private uint m_Height;
        /// <summary>Number of Frame</summary>
        private ushort m_Planes;
        /// <summary>Bit Depth</summary>
        private short m_BitCount;
        /// <summary>Data Comnpression Type</summary>
        private int m_Compression;
        /// <summary>Image Size</summary>
        private int m_SizeImage;
        /// <summary>Resolution</summary>
        private int m_XPelsPerMeter;
        /// <summary>Resolution</summary>
        private int m_YPelsPerMeter;
        private int m_ClrUsed;
        private int m_ClrImportant;
        /// <summary>Picture Data</summary>
        private byte[] m_Data;

        /// <summary>
        /// Reads the fields in file order and advances pos by each field's size (ushort 2, uint 4,
        /// short 2, int 4). Offsets: Type 0, FileSize 2, OffBits 10, Width 18, Height 22, Planes
        /// 26, BitCount 28, ClrImportant 50, pixel data at OffBits. Input shorter than 54 bytes makes
        /// BitConverter throw.
        /// </summary>
        public void FromBytes(byte[] data)
        {
            int pos = 0;
            // BitConverter reads in machine order, so these values match the little-endian BMP
            // file only on a little-endian host.
            m_Type = System.BitConverter.ToUInt16(data, pos);
            // Marshal.SizeOf on the boxed property value gives the field's byte size, so changing
            // a field's type moves every later offset.
            pos += Marshal.SizeOf(Type.GetType());
            m_FileSize = System.BitConverter.ToUInt32(data, pos);
            pos += Marshal.SizeOf(FileSize.GetType());
            m_Reserved1 = System.BitConverter.ToUInt16(data, pos);
            pos += Marshal.SizeOf(Reserved1.GetType());
            m_Reserved2 = System.BitConverter.ToUInt16(data, pos);
            pos += Marshal.SizeOf(Reserved2.GetType());
            m_OffBits = System.BitConverter.ToUInt32(data, pos);
            pos += Marshal.SizeOf(OffBits.GetType());
            m_HeaderSize = System.BitConverter.ToUInt32(data, pos);
            pos += Marshal.SizeOf(HeaderSize.GetType());
            m_Width = System.BitConverter.ToUInt32(data, pos);
            pos += Marshal.SizeOf(Width.GetType());
            // Height is read as unsigned. ConvertTo treats the rows as stored bottom-up.
            m_Height = System.BitConverter.ToUInt32(data, pos);
            pos += Marshal.SizeOf(Height.GetType());
            m_Planes = System.BitConverter.ToUInt16(data, pos);
            pos += Marshal.SizeOf(Planes.GetType());
            m_BitCount = System.BitConverter.ToInt16(data, pos);
            pos += Marshal.SizeOf(BitCount.GetType());
            m_Compression = System.BitConverter.ToInt32(data, pos);
            pos += Marshal.SizeOf(Compression.GetType());
            m_SizeImage = System.BitConverter.ToInt32(data, pos);
            pos += Marshal.SizeOf(SizeImage.GetType());
            m_XPelsPerMeter = System.BitConverter.ToInt32(data, pos);
            pos += Marshal.SizeOf(XPelsPerMeter.GetType());
            m_YPelsPerMeter = System.BitConverter.ToInt32(data, pos);
            pos += Marshal.SizeOf(YPelsPerMeter.GetType());
            m_ClrUsed = System.BitConverter.ToInt32(data, pos);
            pos += Marshal.SizeOf(ClrUsed.GetType());
            m_ClrImportant = System.BitConverter.ToInt32(data, pos);
            pos += Marshal.SizeOf(ClrImportant.GetType());
            // Everything from OffBits to the end becomes Data, including row padding, so a palette
            // or a larger info header is skipped.
            pos = (int)m_OffBits;
            m_Data = new byte[data.Length - pos];
            for (int i = 0; i < Data.Length; i++)
            {
                m_Data[i] = data[pos + i];
            }
        }
        /// <summary>
        /// Signature Type
        /// </summary>
        public ushort Type
        {
            get { return m_Type; }
            set { m_Type = value; }
        }
        /// <summary>
        /// File Size
        /// </summary>
        public uint FileSize
        {
            get { return m_FileSize; }
            set { m_FileSize = value; }
        }
        /// <summary>
        /// Reserved
        /// </summary>
        public ushort Reserved1
        {
            get { return m_Reserved1; }
            set { m_Reserved1 = value; }
        }
        /// <summary>
        /// Reserved
        /// </summary>
        public ushort Reserved2
        {
            get { return m_Reserved2; }
            set { m_Reserved2 = value; }
        }
        /// <summary>
        /// Bitmap Data Position
        /// </summary>
        public uint OffBits
        {
            get { return m_OffBits; }
            set { m_OffBits = value; }
        }
        /// <summary>
        /// BitmapInfoHeader Size
        /// </summary>
        public uint HeaderSize
        {
            get { return m_HeaderSize; }
            set { m_HeaderSize = value; }
        }
        /// <summary>
        /// Bitmap Width
        /// </summary>
        public uint Width
        {
            get { return m_Width; }
            set { m_Width = value; }
        }
        /// <summary>
        /// Bitmap Height
        /// </summary>
        public uint Height
        {
            get { return m_Height; }
            set { m_Height = value; }
        }
        /// <summary>
        /// Number of Frame
        /// </summary>
        public ushort Planes
        {
            get { return m_Planes; }
            set { m_Planes = value; }
        }
        /// <summary>
        /// Bit Depth
        /// </summary> 
        public short BitCount
        {
            get { return m_BitCount; }
            set { m_BitCount = value; }
        }
        /// <summary>
        /// Data Comnpression Type
        /// </summary> 
        public int Compression
        {
            get { return m_Compression; }
            set { m_Compression = value; }
        }
        /// <summary>
        /// Image Size
        /// </summary>
        public int SizeImage
        {
            get { return m_SizeImage; }
            set { m_SizeImage = value; }
        }
        /// <summary>
        /// Resolution
        /// </summary>
        public int XPelsPerMeter
        {
            get { return m_XPelsPerMeter; }
            set { m_XPelsPerMeter = value; }
        }
        /// <summary>
        /// Resolution
        /// </summary>
        public int YPelsPerMeter
        {
            get { return m_YPelsPerMeter; }
            set { m_YPelsPerMeter = value; }
        }
        public int ClrUsed
        {
            get { return m_ClrUsed; }
            set { m_ClrUsed = value; }
        }
        public int ClrImportant
        {
            get { return m_ClrImportant; }
            set { m_ClrImportant = value; }
        }
        /// <summary>
        /// Picture Data
        /// </summary>
        public byte[] Data
        {
            get { return m_Data; }
            set { m_Data = value; }
        }
    }
}
