/*
 * Names numeric error codes as enum members so results can be compared by name rather than by
 * number.
 */
using OBROVIK.Utility.Resources;

namespace VELRITIX.AccessDevice.DeviceController
{
    /// <summary>
    /// LocalDeviceAgent Adaptation Layer が返すエラーコードのうち、定義が必要なもの
    /// </summary>
    public enum LDAErrors
    {
        KERR_NO_LANG_MON                = 2097153,      // このプリンタではFMPがサポートされていない
        KERR_INVALID_PRINTER            = 2097154,      // ネットワーク接続されていないプリンタが指定された
        KERR_CREATING_MAILSLOT          = 2097156,      // メールスロット生成エラー
        KERR_GENERIC_FAILURE            = 2097160,      // 不明なエラー（通信失敗など、レスポンスが取得できない）
        /// <summary>
        /// KERR_NO_SUCH_NAME and KERR_OPERATION_TIMEOUT share one value, so they compare equal, and
        /// converting that value to text may yield either name.
        /// </summary>
        KERR_NO_SUCH_NAME               = 2097174,      // FMOからのレスポンスにerr_statusが0以外
        KERR_INVALID_ARGUMENT           = 3145730,      // 引数不正
        KERR_OPERATION_TIMEOUT          = 2097174,      // タイムアウト
        KERR_NO_PRINTER                 = 3145732,      // 指定したプリンタがディスカバリリストから外れた場合
        KERR_NOT_SUPPORTED              = 1048577,      // 非対応プリンタ
        KERR_PROPERTY_NOT_SUPPORTED     = 1048578,      // 指定したプロパティがサポートされていない
        KERR_LOADING_MODEL              = 1048580,      // プリンタモデルのロードに失敗
    }
}
