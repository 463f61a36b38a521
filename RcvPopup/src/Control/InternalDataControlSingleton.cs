/*
 * Holds one InternalDataControl, built by the static field initializer and returned by
 * GetInstance; an exception while loading the settings surfaces as a TypeInitializationException.
 */
using RcvPopup.DataModels;

namespace RcvPopup.Control
{
    /// <summary>
    /// 内部データ管理クラス シングルトンクラス
    /// </summary>
    public class InternalDataControlSingleton
    {
        // コンストラクタは非公開
        private InternalDataControlSingleton() {}

        /// <summary>
        /// インスタンスを取得
        /// </summary>
        /// <returns></returns>
        static public InternalDataControl GetInstance()
        {
            return m_InternalDataControl;
        }

        static private InternalDataControl m_InternalDataControl = new InternalDataControl();
    }
}
