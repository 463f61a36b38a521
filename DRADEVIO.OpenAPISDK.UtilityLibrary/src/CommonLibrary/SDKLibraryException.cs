using System;

namespace DRADEVIO.OpenAPISDK.CommonLibrary
{
    /// <summary>
    /// SDKライブラリの例外
    /// </summary>
    [Serializable]
    public class SDKLibraryException : Exception
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="message">メッセージ</param>
        public SDKLibraryException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="message">メッセージ</param>
        /// <param name="innerException">原因となった例外</param>
        public SDKLibraryException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
