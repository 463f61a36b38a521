/*
 * Parses a PNG into the parts that the icon output needs and serializes them again.
 * IconFormat.FromBytes reads the first chunk after the 8-byte signature with PngChunkInfo and
 * takes width, height, bit depth and colour type from it through IHDR. It then walks the following
 * chunks until the first IDAT and keeps that chunk's payload. ToBytes writes a 9-byte big-endian
 * header, the IDAT name, that payload and a CRC, and the CRC must be set first, as IconConverter
 * does. One PngChunkInfo instance is reused for every step of the walk, and each parse resets its
 * fields.
 */
using System;

namespace DRADEVIO.OpenAPISDK.UtilityLibrary.Convert.DataModel.Icon
{
    /// <summary>
    /// アイコンデータのフォーマット
    /// </summary>
    class IconFormat
    {
        /// <summary>
        /// 横幅
        /// </summary>
        private UInt16 m_Width;
        /// <summary>
        /// 縦幅
        /// </summary>
        private UInt16 m_Height;
        /// <summary>
        /// ビット深度
        /// </summary>
        private byte m_BitCount;
        /// <summary>
        /// カラーモード
        /// </summary>
        private byte m_Color;
        /// <summary>
        /// データサイズ
        /// </summary>
        private UInt32 m_DataSize;
        /// <summary>
        /// データチャンクの署名
        /// </summary>
        private byte[] m_ChunkMark;
        /// <summary>
        /// データ
        /// </summary>
        private byte[] m_Data;
        /// <summary>
        /// CRC
        /// </summary>
        private byte[] m_CRC;
        /// <summary>
        /// constructor
        /// </summary>
        public IconFormat()
        {
            // ChunkMark holds the ASCII chunk name IDAT, which ToBytes writes before the data and
            // which IconConverter includes in the CRC.
            m_ChunkMark = new byte[4];
            m_ChunkMark[0] = System.Convert.ToByte('I');
            m_ChunkMark[1] = System.Convert.ToByte('D');
            m_ChunkMark[2] = System.Convert.ToByte('A');
            m_ChunkMark[3] = System.Convert.ToByte('T');
        }
        /// <summary>
        /// パースする
        /// </summary>
        /// <param name="data"></param>
        public void FromBytes(byte[] data)
        {

            PngChunkInfo chunk = new PngChunkInfo();
            // Offset 8 skips the PNG signature, so this reads the first chunk, which is treated as
            // IHDR without its name being checked.
            chunk.FromBytes(data, 8);
            if (chunk.Data != null)
            {
                IHDR ihdr = new IHDR();
                ihdr.FromBytes(chunk.Data);
                // Convert.ToUInt16 throws OverflowException for a width or height above 65535.
                m_Width = System.Convert.ToUInt16(ihdr.Width);
                m_Height = System.Convert.ToUInt16(ihdr.Height);
                m_BitCount = ihdr.BitCount;
                m_Color = ihdr.Color;
                while (chunk.Data != null)
                {
                    // chunk.Data holds every byte after the current chunk's name up to the end of
                    // the buffer, so the next chunk starts Size payload bytes plus 4 CRC bytes
                    // into it. Each step parses a shorter copy, and an IEND chunk sets Data to
                    // null, which ends the loop.
                    chunk.FromBytes(chunk.Data, (int)chunk.Size + 4);
                    if (chunk.Name == "IDAT")
                    {
                        // Only the first IDAT chunk is used. DataSize holds its length, and Data
                        // its first Size bytes, without the CRC and later chunks. If no IDAT comes
                        // before IEND, Data stays null.
                        m_DataSize += chunk.Size;
                        m_Data = new byte[chunk.Size];
                        Array.Copy(chunk.Data, m_Data, chunk.Size);
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// バイナリにする
        /// </summary>
        /// <returns></returns>
        public byte[] ToBytes()
        {
            // The layout is width and height as 2 big-endian bytes each at 0 and 2, BitCount at 4,
            // DataSize as 4 big-endian bytes at 5, then ChunkMark at 9, then Data and CRC. A 48x48
            // icon at bit depth 8 with 1000 data bytes starts 00 30 00 30 08 00 00 03 E8. Data and
            // CRC must both be non-null.
            byte[] data = new byte[9 + m_ChunkMark.Length + m_Data.Length + m_CRC.Length];
            // The shift binds tighter than the &, so this is the high byte of Width.
            data[0] = System.Convert.ToByte(0xFF & m_Width >> 8);
            data[1] = System.Convert.ToByte(0xFF & m_Width);
            data[2] = System.Convert.ToByte(0xFF & m_Height >> 8);
            data[3] = System.Convert.ToByte(0xFF & m_Height);
            data[4] = m_BitCount;
            data[5] = System.Convert.ToByte(0xFF & m_DataSize >> 24);
            data[6] = System.Convert.ToByte(0xFF & m_DataSize >> 16);
            data[7] = System.Convert.ToByte(0xFF & m_DataSize >> 8);
            data[8] = System.Convert.ToByte(0xFF & m_DataSize);
            for (int i = 0; i < m_ChunkMark.Length; i++)
            {
                data[9 + i] = m_ChunkMark[i];
            }
            for (int i = 0; i < m_Data.Length; i++)
            {
                data[9 + m_ChunkMark.Length + i] = m_Data[i];
            }
            for (int i = 0; i < m_CRC.Length; i++)
            {
                data[9 + m_ChunkMark.Length + m_Data.Length + i] = m_CRC[i];
            }
            return data;
        }
        /// <summary>
        /// Reverses the four bytes of a 32-bit value.
        /// </summary>
        private UInt32 Swapuint(UInt32 val)
        {
            byte[] bytes = System.BitConverter.GetBytes(val);
            Array.Reverse(bytes);
            return System.BitConverter.ToUInt32(bytes, 0);
        }
        /// <summary>
        /// プロパティ
        /// </summary>
        public UInt16 Width
        {
            get { return m_Width; }
            set { m_Width = value; }
        }
        /// <summary>
        /// プロパティ
        /// </summary>
        public UInt16 Height
        {
            get { return m_Height; }
            set { m_Height = value; }
        }
        /// <summary>
        /// プロパティ
        /// </summary>
        public byte BitCount
        {
            get { return m_BitCount; }
            set { m_BitCount = value; }
        }
        /// <summary>
        /// プロパティ
        /// </summary>
        public byte Color
        {
            get { return m_Color; }
            set { m_Color = value; }
        }
        /// <summary>
        /// プロパティ
        /// </summary>
        public UInt32 DataSize
        {
            get { return m_DataSize; }
            set { m_DataSize = value; }
        }
        /// <summary>
        /// プロパティ
        /// </summary>
        public byte[] ChunkMark
        {
            get { return m_ChunkMark; }
            set { m_ChunkMark = value; }
        }
        /// <summary>
        /// プロパティ
        /// </summary>
        public byte[] Data
        {
            get { return m_Data; }
            set { m_Data = value; }
        }
        /// <summary>
        /// プロパティ
        /// </summary>
        public byte[] CRC
        {
            get { return m_CRC; }
            set { m_CRC = value; }
        }
    }
    /// <summary>
    /// Holds the fields of a PNG IHDR payload; FromBytes expects that payload to start at index 0.
    /// </summary>
    class IHDR
    {
        private UInt32 m_Width;
        private UInt32 m_Height;
        private byte m_BitCount;
        private byte m_Color;
        private byte m_Compress;
        private byte m_Filter;
        private byte m_Interlace;

        public IHDR()
        {
        }
        public void FromBytes(byte[] data)
        {
            int pos = 0;
            // Width and height are stored big-endian, so each is read and then byte-swapped; the
            // five single-byte fields follow at offsets 8 to 12.
            m_Width = Swapuint(System.BitConverter.ToUInt32(data, pos));
            m_Height = Swapuint(System.BitConverter.ToUInt32(data, pos + 4));
            m_BitCount = data[pos + 8];
            m_Color = data[pos + 8 + 1];
            m_Compress = data[pos + 8 + 2];
            m_Filter = data[pos + 8 + 3];
            m_Interlace = data[pos + 8 + 4];
        }
        /// <summary>
        /// On a little-endian machine this turns a big-endian value into its number: bytes 00 00 00
        /// 30 first read as 0x30000000 and come out as 48.
        /// </summary>
        private UInt32 Swapuint(UInt32 val)
        {
            byte[] bytes = System.BitConverter.GetBytes(val);
            Array.Reverse(bytes);
            return System.BitConverter.ToUInt32(bytes, 0);
        }
        /// <summary>
        /// プロパティ
        /// </summary>
        public UInt32 Width
        {
            get { return m_Width; }
            set { m_Width = value; }
        }
        /// <summary>
        /// プロパティ
        /// </summary>
        public UInt32 Height
        {
            get { return m_Height; }
            set { m_Height = value; }
        }
        /// <summary>
        /// プロパティ
        /// </summary>
        public byte BitCount
        {
            get { return m_BitCount; }
            set { m_BitCount = value; }
        }
        /// <summary>
        /// プロパティ
        /// </summary>
        public byte Color
        {
            get { return m_Color; }
            set { m_Color = value; }
        }
        /// <summary>
        /// プロパティ
        /// </summary>
        public byte Compress
        {
            get { return m_Compress; }
            set { m_Compress = value; }
        }
        /// <summary>
        /// プロパティ
        /// </summary>
        public byte Filter
        {
            get { return m_Filter; }
            set { m_Filter = value; }
        }
        /// <summary>
        /// プロパティ
        /// </summary>
        public byte Interlace
        {
            get { return m_Interlace; }
            set { m_Interlace = value; }
        }
    }
    /// <summary>
    /// Reads one chunk header at a given offset: a 4-byte big-endian length, a 4-byte ASCII name,
    /// and the CRC found after the payload.
    /// </summary>
    class PngChunkInfo
    {
        private UInt32 m_Size;
        private string m_Name;
        private byte[] m_Data;
        private UInt32 m_CRC;
        /// <summary>
        /// constructor
        /// </summary>
        public PngChunkInfo()
        {
        }
        public void FromBytes(byte[] data, int startIndex)
        {
            // The fields are reset first so that an IEND chunk leaves Data null, which IconFormat
            // uses to stop its chunk walk.
            m_Size = 0;
            m_Name = null;
            m_Data = null;
            m_CRC = 0;
            int pos = startIndex;
            m_Size = Swapuint(System.BitConverter.ToUInt32(data, pos));
            pos += 4;
            m_Name = System.Text.Encoding.ASCII.GetString(data, pos, 4);
            pos += 4;
            if (m_Name != "IEND")//終端処理ではない場合
            {
                // Data is not limited to Size bytes; it takes the rest of the buffer so the caller
                // can find the next chunk inside it.
                m_Data = new byte[data.Length - (pos)];
                Array.Copy(data, pos, m_Data, 0, data.Length - pos);
            }
            // The CRC sits Size bytes after the 8 header bytes; a length that points past the
            // buffer makes BitConverter throw.
            m_CRC = Swapuint(System.BitConverter.ToUInt32(data, (int)(startIndex + 8 + m_Size)));
        }
        private UInt32 Swapuint(UInt32 val)
        {
            byte[] bytes = System.BitConverter.GetBytes(val);
            Array.Reverse(bytes);
            return System.BitConverter.ToUInt32(bytes, 0);
        }
        /// <summary>
        /// プロパティ
        /// </summary>
        public UInt32 Size
        {
            get { return m_Size; }
            set { m_Size = value; }
        }
        /// <summary>
        /// プロパティ
        /// </summary>
        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }
        /// <summary>
        /// プロパティ
        /// </summary>
        public byte[] Data
        {
            get { return m_Data; }
            set { m_Data = value; }
        }
        /// <summary>
        /// プロパティ
        /// </summary>
        public UInt32 CRC
        {
            get { return m_CRC; }
            set { m_CRC = value; }
        }
    }
}
