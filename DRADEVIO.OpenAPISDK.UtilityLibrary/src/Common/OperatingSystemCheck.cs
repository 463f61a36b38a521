/*
 * Maps the platform reported by the runtime to one of three OS kinds; the check is stateless and
 * reads Environment.OSVersion on every call.
 */
using System;

namespace DRADEVIO.OpenAPISDK.Common
{
    /// <summary>
    /// 実行中のOSの判定
    /// </summary>
    public class OperatingSystemCheck
    {
        /// <summary>
        /// OSの種類
        /// </summary>
        public enum EnumOperatingSystem
        {
            /// <summary>Windows</summary>
            Windows,
            /// <summary>Macintosh</summary>
            Macintosh,
            /// <summary>Unix</summary>
            Unix
        }

        /// <summary>
        /// 実行中のOSを取得する
        /// </summary>
        /// <returns>OSの種類</returns>
        public static EnumOperatingSystem GetOS()
        {
            switch (Environment.OSVersion.Platform)
            {
                case PlatformID.MacOSX:
                    return EnumOperatingSystem.Macintosh;
                case PlatformID.Unix:
                    return EnumOperatingSystem.Unix;
                // Every other PlatformID value, including Win32NT, Win32Windows, Win32S, WinCE and
                // Xbox, is reported as Windows.
                default:
                    return EnumOperatingSystem.Windows;
            }
        }
    }
}
