/*
 * Converts an image that System.Drawing can decode into a compact panel byte layout of at most
 * 280x280 pixels at 24 bits. Convert decodes and shrinks the image with GDI+ and re-encodes it as
 * an in-memory BMP. BitmapFormat parses that BMP and CheckData validates the header. ConvertTo
 * then copies the rows in reverse of their stored order, drops row padding and swaps the colour
 * byte order into a PanelFormat, whose ToBytes output becomes the returned stream. On Macintosh
 * and Unix the BMP is made at 32 bits per pixel and repacked to 24 bits first; CanConvert runs the
 * same parse and check but reports failure as false instead of throwing.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using DRADEVIO.OpenAPISDK.Common;
using DRADEVIO.OpenAPISDK.CommonLibrary;
using DRADEVIO.OpenAPISDK.UtilityLibrary.Convert.DataModel.Bitmap;

namespace DRADEVIO.OpenAPISDK.UtilityLibrary.Convert
{
    /// <summary>
    /// BitmapからUF用の形式へ変換
    /// </summary>
    public class BitmapConverter
    {
        public BitmapConverter()
        {
        }
        /// <summary>
        /// 変換できるか（対応形式）
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public bool CanConvert(String filePath)
        {
            // The file is opened before CanConvert(Stream) enters its try, so a missing or
            // unreadable path throws instead of returning false.
            using (FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read))
            {
                return this.CanConvert(fs);
            }
        }
        /// <summary>
        /// 変換できるか（対応形式）
        /// </summary>
        /// <param name="stream">画像</param>
        /// <returns></returns>
        public bool CanConvert(Stream stream)
        {
            // Any exception from parsing or from CheckData, including SDKLibraryException, is
            // treated as not convertible.
            try
            {
                BitmapFormat data = this.ToBitmapFormat(stream);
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
            // The returned MemoryStream is built from a byte array, not from this file stream, so
            // disposing the file stream here does not affect it.
            using (FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read))
            {
                return this.Convert(fs);
            }
        }

        /// <summary>
        /// 変換する
        /// </summary>
        /// <param name="stream"></param>
        /// <returns></returns>
        public Stream Convert(Stream stream)
        {
            try
            {
                // The order matters: CheckData must pass before ConvertTo, whose row copy assumes
                // 3 bytes per pixel and whose ToUInt16 calls need small sizes.
                BitmapFormat data = this.ToBitmapFormat(stream);
                this.CheckData(data);
                PanelFormat panelFormat = this.ConvertTo(data);
                return new MemoryStream(panelFormat.ToBytes());
            }
            catch (Exception e)
            {
                // Every failure is wrapped here, including the parse error that ToBitmapFormat has
                // already wrapped, so the original cause may sit two InnerException levels down.
                throw new SDKLibraryException("Bitmap Convert Error", e);
            }
        }
        #region private
        /// <summary>
        /// Bitmapフォーマットへパース
        /// </summary>
        /// <param name="fs"></param>
        /// <returns></returns>
        private BitmapFormat ToBitmapFormat(Stream fs)
        {
            // On the Mac/Unix path result is replaced by the repacked copy; on the other path it
            // is filled in place by FromBytes.
            BitmapFormat result = new BitmapFormat();
            try
            {
                // GDI+ decodes whatever format it supports, so every accepted input ends up
                // re-encoded as a BMP below.
                using (Bitmap bmp = new Bitmap(fs))
                {
                    //リサイズ
                    int width = bmp.Width;
                    int height = bmp.Height;
                    // The longer side is shrunk to 280, keeping the aspect ratio and truncating
                    // the other side. 560x300 becomes 280x150. 400x400 takes the else branch and
                    // becomes 280x280. 3000x2 keeps at least 1 pixel: 280x1.
                    if (width > 280 || height > 280)
                    {
                        if (width > height)
                        {
                            height = Math.Max(1, (int)((double)height * 280 / width));
                            width = 280;
                        }
                        else
                        {
                            width = Math.Max(1, (int)((double)width * 280 / height));
                            height = 280;
                        }
                    }

                    // This Bitmap constructor scales the image to the computed size; an image
                    // already within 280x280 is redrawn at its own size.
                    using (Bitmap bmpXmp = new Bitmap(bmp, width, height))
                    {
                        // On Macintosh and Unix the clone is made at 32 bits per pixel, and
                        // ConvertTo24bppRGB then drops the fourth byte of each pixel, so both
                        // paths hand CheckData a BitmapFormat marked as 24-bit.
                        if (OperatingSystemCheck.GetOS() == OperatingSystemCheck.EnumOperatingSystem.Macintosh
                            || OperatingSystemCheck.GetOS() == OperatingSystemCheck.EnumOperatingSystem.Unix)
                        {
                            //Mac/Unix-24bitRGB⇒32bitRGBへコンバート
                            using (Bitmap tmp = bmpXmp.Clone(new Rectangle(0, 0, bmpXmp.Width, bmpXmp.Height), PixelFormat.Format32bppRgb))
                            {
                                //ビットマップ形式で出力
                                MemoryStream ms = new MemoryStream();
                                // Saving as Bmp yields a complete file with headers, which
                                // BitmapFormat.FromBytes reads at fixed offsets.
                                tmp.Save(ms, System.Drawing.Imaging.ImageFormat.Bmp);

                                //バイナリーをストリーム
                                ms.Position = 0;//読込開始位置を先頭にする
                                // Position was reset to 0, and a MemoryStream read returns
                                // everything that is available, so bytes holds the whole BMP file.
                                byte[] bytes = new byte[ms.Length];
                                ms.Read(bytes, 0, bytes.Length);

                                BitmapFormat f = new BitmapFormat();
                                f.FromBytes(bytes);
                                result = ConvertTo24bppRGB(f);
                            }
                        }
                        else
                        {
                            // Cloning requests 24 bits per pixel, the depth that CheckData
                            // requires, whatever depth the source had.
                            using (Bitmap tmp = bmpXmp.Clone(new Rectangle(0, 0, bmpXmp.Width, bmpXmp.Height), PixelFormat.Format24bppRgb))
                            {
                                //ビットマップ形式で出力
                                MemoryStream ms = new MemoryStream();
                                tmp.Save(ms, System.Drawing.Imaging.ImageFormat.Bmp);

                                //バイナリーをストリーム
                                ms.Position = 0;//読込開始位置を先頭にする
                                byte[] bytes = new byte[ms.Length];
                                ms.Read(bytes, 0, bytes.Length);
                                result.FromBytes(bytes);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Errors from decoding, scaling and header parsing all surface as this exception;
                // Convert wraps it again and CanConvert turns it into false.
                throw new SDKLibraryException("Bitmap image Parse Error", e);
            }
            return result;
        }
        /// <summary>
        /// 24bitのBITMAPにデータ整形する
        /// </summary>
        /// <param name="bmpData">Bitmap形式のデータ</param>
        /// <returns>変換されたデータ</returns>
        private BitmapFormat ConvertTo24bppRGB(BitmapFormat bmpData)
        {
            // Only the header fields that CheckData and ConvertTo read are set; OffBits, FileSize
            // and the rest stay zero.
            BitmapFormat result = new BitmapFormat();

            result.BitCount = 24; //24Bit
            result.Planes = bmpData.Planes; //1
            result.Width = bmpData.Width;
            result.Height = bmpData.Height;
            result.Type = bmpData.Type; //BM

            //変換前パラメータ
            long beforeLineByte = bmpData.Width * (bmpData.BitCount / 8); //ParseズレのためBitCountにする
            // beforeWholeByte is the source row stride rounded up to a multiple of 4, and
            // afterWholeByte is the same for 3 bytes per pixel. For width 5 at 32 bits the source
            // row is 20 bytes with no padding, while the target row of 15 bytes is rounded up to
            // 16.
            long beforeWholeByte = beforeLineByte;
            if ((beforeLineByte % 4) != 0) //余白の確認
            {
                beforeWholeByte += 4 - (beforeLineByte % 4); //余白があったら行合計バイト数を補正
            }

            //パラメータ
            long afterLineByte = bmpData.Width * 3;//本来の行バイト数
            long afterWholeByte = afterLineByte; //行合計バイト数
            if ((afterLineByte % 4) != 0)//本来の行バイト数
            {
                afterWholeByte += 4 - (afterLineByte % 4); //余白があったら行合計バイト数を補正
            }
            // Bytes that are never written, the row padding, keep the zero value they get at
            // allocation.
            result.Data = new byte[afterWholeByte * result.Height]; //RGBxピクセルの数

            // Rows are processed in stored order; only the repacking from 32 to 24 bits happens
            // here, and the row reversal is left to ConvertTo.
            for (int line = 0; line < bmpData.Height; line++)//縦で回す。
            {
                long startBefore = beforeWholeByte * line;
                long startAfter = afterWholeByte * line;
                int ii = 0;
                // The skip test uses the absolute offset, so it drops buffer offsets 3, 7, 11 and
                // so on. This lines up with the fourth byte of each pixel because a 32-bit row is
                // already 4-byte aligned. For width 2, source bytes 0,1,2,4,5,6 land at target
                // offsets 0 to 5, and offsets 6 and 7 stay zero.
                for (int i = 0; i < beforeWholeByte; i++)
                {
                    //余白の場合は無視
                    if (((startBefore + i + 1) % 4) != 0)
                    {
                        result.Data[startAfter + ii] = bmpData.Data[startBefore + i];
                        ii++;
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// データチェック
        /// </summary>
        /// <param name="bmpData"></param>
        private void CheckData(BitmapFormat bmpData)
        {
            // Each check throws at the first failure, so a message names only one problem; the
            // size limits repeat the 280 bound that ToBitmapFormat already applies when scaling.
            if (bmpData.Type != 0x4D42)//BM
            {
                throw new SDKLibraryException("Invalid Type :" + bmpData.Type);
            }
            if (bmpData.BitCount != 24)//24Bit
            {
                throw new SDKLibraryException("Bit depth is invalid value :" + bmpData.BitCount);
            }
            if (bmpData.Planes != 1)// 1
            {
                throw new SDKLibraryException("Frames Over :" + bmpData.Planes);
            }
            if (bmpData.Width > 280)
            {
                throw new SDKLibraryException("Width Over :" + bmpData.Width);
            }
            if (bmpData.Height > 280)// 280
            {
                throw new SDKLibraryException("Width Over :" + bmpData.Height);
            }
        }
        /// <summary>
        /// BitmapをPanel型式へ変換
        /// </summary>
        /// <param name="bmp"></param>
        /// <returns></returns>
        private PanelFormat ConvertTo(BitmapFormat bmp)
        {
            PanelFormat panel = new PanelFormat();
            // Convert.ToUInt16 throws above 65535, which the 280 limit rules out. Swapushort
            // reverses the bytes so that ToBytes writes them high byte first on a little-endian
            // machine.
            panel.Width = Swapushort(System.Convert.ToUInt16(bmp.Width)); 
            panel.Height = Swapushort(System.Convert.ToUInt16(bmp.Height)); 
            panel.BitCount = bmp.BitCount; //カラー情報@ScannerEntryと共通

            //元画像の行解析要素
            long beforeLineBitSize = (bmp.Width) * (bmp.BitCount / 8); //1行分のビット数
            // beforeLineBitSize is the unpadded row length in bytes, and beforeLineByte is the
            // 4-byte aligned source stride: width 150 gives 450 bytes, padded to 452.
            long beforeLineByte = beforeLineBitSize;
            if ((beforeLineBitSize % 4) != 0) //余白があった場合
            {
                beforeLineByte += 4 - (beforeLineBitSize % 4);//余白バイトを追加
            }
            //返還後のデータ要素
            //変換後はBMPなのでこれだけで計算可能。
            panel.Data = new byte[bmp.Data.Length];

            //変換開始
            for (int i = 0; i < (bmp.Height); i++) //⾼さで回す。
            {
                // Output row i takes source row Height-1-i, and output rows are packed without
                // padding. When bmp.Data holds exactly the padded rows, height 280 at width 150
                // writes 126000 bytes into a 126560-byte array, and the last 560 bytes stay zero.
                long startByteBefore = beforeLineByte * (bmp.Height - i - 1);
                //bmpは上下反転する
                long startByteAfter = beforeLineBitSize * i;
                // データ数で回す
                for (long j = 0; j < beforeLineBitSize; j = j + 1)
                {
                    panel.Data[startByteAfter + j] = bmp.Data[startByteBefore + j];
                }
                //最後に@ScannerEntryと合わせてRGBをBGRにする
                SwapRGB(panel.Data, startByteAfter, beforeLineBitSize);
            }
            return panel;
        }

        /// <summary>
        /// RGbの並びをBGR
        /// </summary>
        /// <param name="dst"></param>
        /// <param name="pos"></param>
        /// <param name="size"></param>
        private void SwapRGB(byte[] dst, long pos, long size)
        {
            // Steps through size bytes three at a time and exchanges the first and third byte of
            // each pixel; size is Width*3, so i+2 stays inside the row.
            for (long i = pos; i < pos + size; i += 3)
            {
                byte data = dst[i];
                dst[i] = dst[i + 2];
                dst[i + 2] = data;
            }
        }
        /// <summary>
        /// unshortのエンディアンを入れ替える
        /// 
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        private ushort Swapushort(ushort val)
        {
            // Reversing the BitConverter bytes swaps the byte order, so 280 (0x0118) becomes
            // 0x1801.
            byte[] bytes = System.BitConverter.GetBytes(val);
            Array.Reverse(bytes);
            return System.BitConverter.ToUInt16(bytes, 0);
        }
        #endregion
    }
}
