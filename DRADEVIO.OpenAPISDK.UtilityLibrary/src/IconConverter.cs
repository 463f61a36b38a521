/*
 * Turns a PNG icon into a device byte layout that holds its size, its bit depth and its first IDAT
 * payload with a freshly computed CRC. Convert and CanConvert both read the whole stream, check
 * the PNG signature, parse with IconFormat and require 64x80 or 48x48 at bit depth 8. Convert then
 * computes the CRC over the chunk name and payload, stores it big-endian in the IconFormat and
 * returns the ToBytes output in a MemoryStream. The input stream is closed during parsing.
 */
using System;
using System.IO;
using DRADEVIO.OpenAPISDK.CommonLibrary;
using DRADEVIO.OpenAPISDK.UtilityLibrary.Convert.DataModel.Icon;

namespace DRADEVIO.OpenAPISDK.UtilityLibrary.Convert {
    /// <summary>
    /// PngからUF用の形式へ変換
    /// </summary>
    public class IconConverter
    {
        public IconConverter()
        {
        }
        /// <summary>
        /// 変換できるか（対応形式）
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public bool CanConvert(String filePath)
        {
            // The FileStream is opened outside the try in CanConvert(Stream), so a missing path
            // throws instead of returning false.
            using (FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read))
            {
                return this.CanConvert(fs);
            }
        }
        /// <summary>
        /// 変換できるか（対応形式）
        /// </summary>
        /// <param name="stream">Png画像</param>
        /// <returns></returns>
        public bool CanConvert(Stream stream)
        {
            // Any failure in reading, parsing or the checks is reported as false.
            try
            {
                IconFormat data = this.ToIconFormat(stream);
                this.CheckData(data);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// 変換する
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public Stream Convert(String filePath)
        {
            using (FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read))
            {
                return this.Convert(fs);
            }
        }
        /// <summary>
        /// 変換する
        /// </summary>
        /// <param name="stream">Png画像</param>
        /// <returns></returns>
        public Stream Convert(Stream stream)
        {
            try
            {
                IconFormat data = this.ToIconFormat(stream);
                this.CheckData(data);
                // output is the chunk name followed by the payload, which are the bytes a PNG
                // chunk CRC covers; the 4 is ChunkMark's length.
                byte[] output = new byte[data.Data.Length + 4];
                for (int i = 0; i < data.ChunkMark.Length; i++)
                {
                    output[i] = data.ChunkMark[i];
                }
                for (int i = 0; i < data.Data.Length; i++)
                {
                    output[4 + i] = data.Data[i];
                }
                // DataSize equals Data.Length here because only one IDAT chunk is kept, so the CRC
                // spans all of output.
                UInt32 crc = MakeCRC(output, data.DataSize + 4);
                byte[] crc_byte = new byte[4];//Big Endian
                crc_byte[0] = System.Convert.ToByte(0xff & (crc >> 24));
                crc_byte[1] = System.Convert.ToByte(0xff & (crc >> 16));
                crc_byte[2] = System.Convert.ToByte(0xff & (crc >> 8));
                crc_byte[3] = System.Convert.ToByte(0xff & (crc));
                data.CRC = crc_byte;
                return new MemoryStream(data.ToBytes());
            }
            catch (Exception e)
            {
                throw new SDKLibraryException("Icon Convert Error", e);
            }
        }
        #region private
        /// <summary>
        /// Iconフォーマットへパース
        /// </summary>
        /// <param name="fs"></param>
        /// <returns></returns>
        private IconFormat ToIconFormat(Stream fs)
        {
            IconFormat result = new IconFormat();
            // fs.Length needs a seekable stream. The bytes come from a single Read call, and the
            // caller's stream is then closed, so it cannot be read again after CanConvert or
            // Convert.
            byte[] bytes = new byte[fs.Length];
            fs.Read(bytes, 0, bytes.Length);
            fs.Close();
            this.CheckPNG(bytes);
            result.FromBytes(bytes);
            return result;
        }
        /// <summary>
        /// PNGかどうか(シグネチャ確認)
        /// </summary>
        /// <param name="data"></param>
        private void CheckPNG(byte[] data)
        {
            // Data shorter than 8 bytes throws IndexOutOfRangeException here, which the public
            // methods catch.
            byte[] signature = { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A };
            for (int i = 0; i < signature.Length; i++)
            {
                if (data[i] != signature[i])
                {
                    throw new SDKLibraryException("This data is not PNG form. ");
                }
            }
        }
        /// <summary>
        /// データチェック
        /// </summary>
        /// <param name="iconData"></param>
        private void CheckData(IconFormat iconData)
        {
            // Taken together, these checks allow only 64x80 and 48x48: for example, 64x48 passes
            // the first two checks and then fails a pairing check below.
            if (iconData.Width != 64 && iconData.Width != 48)
            {
                throw new SDKLibraryException("Invalid Width : " + iconData.Width + " pix");
            }
            if (iconData.Height != 80 && iconData.Height != 48)
            {
                throw new SDKLibraryException("Invalid Height : " + iconData.Height + " pix");
            }
            if (iconData.Width == 64 && iconData.Height != 80)
            {
                throw new SDKLibraryException("Invalid Width and Height Range : " + iconData.Width + "X" + iconData.Height + " pix");
            }
            if (iconData.Width != 64 && iconData.Height == 80)
            {
                throw new SDKLibraryException("Invalid Width and Height Range : " + iconData.Width + "X" + iconData.Height + " pix");
            }
            if (iconData.Width == 48 && iconData.Height != 48)
            {
                throw new SDKLibraryException("Invalid Width and Height Range : " + iconData.Width + "X" + iconData.Height + " pix");
            }
            if (iconData.Width != 48 && iconData.Height == 48)
            {
                throw new SDKLibraryException("Invalid Width and Height Range : " + iconData.Width + "X" + iconData.Height + " pix");
            }
            // The size check runs before the depth check. At bit depth 16, 64x80 gives 10240 bytes
            // and fails as Byte Size Over, while 48x48 gives 4608 bytes and fails on depth
            // instead.
            int byteSize = (iconData.Width * iconData.Height * iconData.BitCount) / 8;
            if (byteSize > 9216)
            {
                throw new SDKLibraryException("Byte Size Over : " + byteSize);
            }
            if (iconData.BitCount != 8)
            {
                throw new SDKLibraryException("Invalid Bit depth : " + iconData.BitCount + " bit");
            }
        }
        /// <summary>
        /// CRCを作る
        /// </summary>
        /// <param name="buf"></param>
        /// <param name="len"></param>
        /// <returns></returns>
        private UInt32 MakeCRC(byte[] buf, UInt32 len)
        {
            // Builds the CRC-32 table for the reflected polynomial 0xEDB88320 on every call. It
            // then runs the table-driven loop with initial value and final XOR 0xFFFFFFFF, the CRC
            // used for PNG chunks. len must not exceed buf.Length.
            UInt32[] table = new UInt32[256];

            for (UInt32 i = 0; i < 256; i++)
            {
                UInt32 c = i;
                for (int j = 0; j < 8; j++)
                {
                    if ((c & 1) == 1)
                    {
                        c = 0xEDB88320 ^ (c >> 1);
                    }
                    else
                    {
                        c = (c >> 1);
                    }
                }
                table[i] = c;
            }
            UInt32 crc = 0xFFFFFFFF;
            for (int i = 0; i < len; i++)
            {
                crc = table[(crc ^ buf[i]) & 0xFF] ^ (crc >> 8);
            }
            return (crc ^ 0xFFFFFFFF);
        }
        #endregion
    }
}
