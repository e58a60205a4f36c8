using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Microsoft.AspNetCore.Mvc;

namespace VELRITIX.Utility.DomainModel.MediaCatalog
{
    /// <summary>
    /// 「エンジン属性情報」モデルクラス。
    /// </summary>
    [DataContract( Name = "sizeProfileItem" )]
    public class EngineAttribute
    {
        #region エプロン調整値

        /// <summary>
        /// エプロン調整-1値を取得/設定します。
        /// </summary>
        [FromForm( Name = "frontAdjust1" )]
        [DataMember( Name = "frontAdjust1" )]
        public int FrontAdjust1 { set; get; }

        /// <summary>
        /// エプロン調整-2値を取得/設定します。
        /// </summary>
        [FromForm( Name = "frontAdjust2" )]
        [DataMember( Name = "frontAdjust2" )]
        public int FrontAdjust2 { set; get; }

        /// <summary>
        /// 貼付台位置調整-1値を取得/設定します。
        /// </summary>
        [FromForm( Name = "leftAdjust1" )]
        [DataMember( Name = "leftAdjust1" )]
        public int LeftAdjust1 { set; get; }

        /// <summary>
        /// 貼付台位置調整-2値を取得/設定します。
        /// </summary>
        [FromForm( Name = "leftAdjust2" )]
        [DataMember( Name = "leftAdjust2" )]
        public int LeftAdjust2 { set; get; }

        /// <summary>
        /// X方向倍率-1値を取得/設定します。
        /// </summary>
        [FromForm( Name = "zoom1X" )]
        [DataMember( Name = "zoom1X" )]
        public string Zoom1X { set; get; }

        /// <summary>
        /// X方向倍率-2値を取得/設定します。
        /// </summary>
        [FromForm( Name = "zoom2X" )]
        [DataMember( Name = "zoom2X" )]
        public string Zoom2X { set; get; }

        /// <summary>
        /// Y方向倍率-1値を取得/設定します。
        /// </summary>
        [FromForm( Name = "zoom1Y" )]
        [DataMember( Name = "zoom1Y" )]
        public string Zoom1Y { set; get; }

        /// <summary>
        /// Y方向倍率-2値を取得/設定します。
        /// </summary>
        [FromForm( Name = "zoom2Y" )]
        [DataMember( Name = "zoom2Y" )]
        public string Zoom2Y { set; get; }

        /// <summary>
        /// カールバック補正(e-STUDIOエンジン)値を取得/設定します。
        /// </summary>
        [FromForm( Name = "curlCorrect" )]
        [DataMember( Name = "curlCorrect" )]
        public int CurlCorrect { set; get; }

        /// <summary>
        /// カールバック補正(FuSeエンジン)値を取得/設定します。
        /// </summary>
        [FromForm( Name = "curlCorrectFd" )]
        [DataMember( Name = "curlCorrectFd" )]
        public int CurlCorrectFd { set; get; }

        /// <summary>
        /// カールバック補正(FuSeエンジン)サポート有無値を取得/設定します。
        /// </summary>
        [FromForm( Name = "curlCorrectFdSupported" )]
        [DataMember( Name = "curlCorrectFdSupported" )]
        public bool? CurlCorrectFdSupported { set; get; }

        /// <summary>
        /// エアー吹き量値を取得/設定します。
        /// </summary>
        [FromForm( Name = "airVolume" )]
        [DataMember( Name = "airVolume" )]
        public int AirVolume { set; get; }

        /// <summary>
        /// エアー吹き量サポート有無値を取得/設定します。
        /// </summary>
        [FromForm( Name = "airVolumeSupported" )]
        [DataMember( Name = "airVolumeSupported" )]
        public bool? AirVolumeSupported { set; get; }

        #endregion

        #region 帯電リコート調整値

        /// <summary>
        /// グロス調整(光沢)値を取得/設定します。
        /// </summary>
        [FromForm( Name = "glossAdjust" )]
        [DataMember( Name = "glossAdjust" )]
        public int GlossAdjust { set; get; }

        /// <summary>
        /// 帯電リコート調整(おもて)値を取得/設定します。
        /// </summary>
        [FromForm( Name = "frontMarginAdjust" )]
        [DataMember( Name = "frontMarginAdjust" )]
        public string FrontMarginAdjust { set; get; }

        /// <summary>
        /// 帯電リコート調整(裏)値を取得/設定します。
        /// </summary>
        [FromForm( Name = "backMarginAdjust" )]
        [DataMember( Name = "backMarginAdjust" )]
        public string BackMarginAdjust { set; get; }

        /// <summary>
        /// しわ補正1(e-STUDIOエンジン)値を取得/設定します。
        /// </summary>
        [FromForm( Name = "wrinkleCorrect1" )]
        [DataMember( Name = "wrinkleCorrect1" )]
        public int WrinkleCorrect1 { set; get; }

        /// <summary>
        /// しわ補正2(FuSeエンジン)値を取得/設定します。
        /// </summary>
        [FromForm( Name = "wrinkleCorrect2" )]
        [DataMember( Name = "wrinkleCorrect2" )]
        public int WrinkleCorrect2 { set; get; }

        /// <summary>
        /// 転写電圧調整1(e-STUDIOエンジン)値を取得/設定します。
        /// </summary>
        [FromForm( Name = "transVoltage1" )]
        [DataMember( Name = "transVoltage1" )]
        public int TransVoltage1 { set; get; }

        /// <summary>
        /// 転写電圧調整2(FuSeエンジン)値を取得/設定します。
        /// </summary>
        [FromForm( Name = "transVoltage2" )]
        [DataMember( Name = "transVoltage2" )]
        public int TransVoltage2 { set; get; }

        /// <summary>
        /// トナー剥がれ防止モード値を取得/設定します。
        /// </summary>
        [FromForm( Name = "tonerLimitMode" )]
        [DataMember( Name = "tonerLimitMode" )]
        public string TonerLimitMode { set; get; }

        /// <summary>
        /// 転写圧値を取得/設定します。
        /// </summary>
        [FromForm( Name = "transferPressure2" )]
        [DataMember( Name = "transferPressure2" )]
        public string TransferPressure2 { set; get; }

        /// <summary>
        /// 斜行補正量値を取得/設定します。
        /// </summary>
        [FromForm( Name = "skewCorrectAmount" )]
        [DataMember( Name = "skewCorrectAmount" )]
        public int SkewCorrectAmount { set; get; }

        /// <summary>
        /// エプロン調整-1サポート有無値を取得/設定します。
        /// </summary>
        [FromForm( Name = "frontAdjust1Supported" )]
        [DataMember( Name = "frontAdjust1Supported" )]
        public bool? FrontAdjust1Supported { set; get; }

        /// <summary>
        /// エプロン調整-2サポート有無値を取得/設定します。
        /// </summary>
        [FromForm( Name = "frontAdjust2Supported" )]
        [DataMember( Name = "frontAdjust2Supported" )]
        public bool? FrontAdjust2Supported { set; get; }

        /// <summary>
        /// 貼付台位置調整-1サポート有無値を取得/設定します。
        /// </summary>
        [FromForm( Name = "leftAdjust1Supported" )]
        [DataMember( Name = "leftAdjust1Supported" )]
        public bool? LeftAdjust1Supported { set; get; }

        /// <summary>
        /// 貼付台位置調整-2サポート有無値を取得/設定します。
        /// </summary>
        [FromForm( Name = "leftAdjust2Supported" )]
        [DataMember( Name = "leftAdjust2Supported" )]
        public bool? LeftAdjust2Supported { set; get; }

        /// <summary>
        /// X方向倍率-1サポート有無値を取得/設定します。
        /// </summary>
        [FromForm( Name = "zoom1XSupported" )]
        [DataMember( Name = "zoom1XSupported" )]
        public bool? Zoom1XSupported { set; get; }

        /// <summary>
        /// Y方向倍率-1サポート有無値を取得/設定します。
        /// </summary>
        [FromForm( Name = "zoom1YSupported" )]
        [DataMember( Name = "zoom1YSupported" )]
        public bool? Zoom1YSupported { set; get; }

        /// <summary>
        /// X方向倍率-2サポート有無値を取得/設定します。
        /// </summary>
        [FromForm( Name = "zoom2XSupported" )]
        [DataMember( Name = "zoom2XSupported" )]
        public bool? Zoom2XSupported { set; get; }

        /// <summary>
        /// Y方向倍率-2サポート有無値を取得/設定します。
        /// </summary>
        [FromForm( Name = "zoom2YSupported" )]
        [DataMember( Name = "zoom2YSupported" )]
        public bool? Zoom2YSupported { set; get; }

        /// <summary>
        /// カールバック補正サポート有無値を取得/設定します。
        /// </summary>
        [FromForm( Name = "curlCorrectSupported" )]
        [DataMember( Name = "curlCorrectSupported" )]
        public bool? CurlCorrectSupported { set; get; }

        /// <summary>
        /// グロス調整(光沢)サポート有無値を取得/設定します。
        /// </summary>
        [FromForm( Name = "glossAdjustSupported" )]
        [DataMember( Name = "glossAdjustSupported" )]
        public bool? GlossAdjustSupported { set; get; }

        /// <summary>
        /// 帯電リコート調整(おもて)サポート有無値を取得/設定します。
        /// </summary>
        [FromForm( Name = "frontMarginSupported" )]
        [DataMember( Name = "frontMarginSupported" )]
        public bool? FrontMarginSupported { set; get; }

        /// <summary>
        /// 帯電リコート調整(裏)サポート有無値を取得/設定します。
        /// </summary>
        [FromForm( Name = "backMarginAdjustSupported" )]
        [DataMember( Name = "backMarginAdjustSupported" )]
        public bool? BackMarginAdjustSupported { set; get; }

        /// <summary>
        /// しわ補正1(e-STUDIOエンジン)サポート有無値を取得/設定します。
        /// </summary>
        [FromForm( Name = "wrinkleCorrect1Supported" )]
        [DataMember( Name = "wrinkleCorrect1Supported" )]
        public bool? WrinkleCorrect1Supported { set; get; }

        /// <summary>
        /// しわ補正2(FuSeエンジン)サポート有無値を取得/設定します。
        /// </summary>
        [FromForm( Name = "wrinkleCorrect2Supported" )]
        [DataMember( Name = "wrinkleCorrect2Supported" )]
        public bool? WrinkleCorrect2Supported { set; get; }

        /// <summary>
        /// 転写電圧調整1(e-STUDIOエンジン)サポート有無値を取得/設定します。
        /// </summary>
        [FromForm( Name = "transVoltage1Supported" )]
        [DataMember( Name = "transVoltage1Supported" )]
        public bool? TransVoltage1Supported { set; get; }

        /// <summary>
        /// 転写電圧調整2(FuSeエンジン)サポート有無値を取得/設定します。
        /// </summary>
        [FromForm( Name = "transVoltage2Supported" )]
        [DataMember( Name = "transVoltage2Supported" )]
        public bool? TransVoltage2Supported { set; get; }

        /// <summary>
        /// トナー剥がれ防止モードサポート有無値を取得/設定します。
        /// </summary>
        [FromForm( Name = "tonerLimitModeSupported" )]
        [DataMember( Name = "tonerLimitModeSupported" )]
        public bool? TonerLimitModeSupported { set; get; }

        /// <summary>
        /// 転写圧サポート有無値を取得/設定します。
        /// </summary>
        [FromForm( Name = "transferPressure2Supported" )]
        [DataMember( Name = "transferPressure2Supported" )]
        public bool? TransferPressure2Supported { set; get; }

        /// <summary>
        /// 斜行補正量調整サポート有無値を取得/設定します。
        /// </summary>
        [FromForm( Name = "skewCorrectAmountSupported" )]
        [DataMember( Name = "skewCorrectAmountSupported" )]
        public bool? SkewCorrectAmountSupported { set; get; }

        #endregion

        #region その他の調整値
        /// <summary>
        /// 内部ファン調整値を取得/設定します。
        /// </summary>
        [FromForm( Name = "hotAirAssistFan" )]
        [DataMember( Name = "hotAirAssistFan" )]
        public int HotAirAssistFan { set; get; }

        /// <summary>
        /// 内部ファン調整サポート有無値を取得/設定します。
        /// </summary>
        [FromForm( Name = "hotAirAssistFanSupported" )]
        [DataMember( Name = "hotAirAssistFanSupported" )]
        public bool? HotAirAssistFanSupported { set; get; }

        /// <summary>
        /// 裏面インバートモード値を取得/設定します。
        /// </summary>
        [FromForm( Name = "paperInversionMatch" )]
        [DataMember( Name = "paperInversionMatch" )]
        public string PaperInversionMatch { set; get; }

        /// <summary>
        /// 裏面インバートモードサポート有無値を取得/設定します。
        /// </summary>
        [FromForm( Name = "paperInversionMatchSupported" )]
        [DataMember( Name = "paperInversionMatchSupported" )]
        public bool? PaperInversionMatchSupported { set; get; }

        /// <summary>
        /// 給送中間圧値を取得/設定します。
        /// </summary>
        [FromForm( Name = "negativePressureIntermediate" )]
        [DataMember( Name = "negativePressureIntermediate" )]
        public int NegativePressureIntermediate { set; get; }

        /// <summary>
        /// 給送中間圧サポート有無値を取得/設定します。
        /// </summary>
        [FromForm( Name = "negativePressureIntermediateSupported" )]
        [DataMember( Name = "negativePressureIntermediateSupported" )]
        public bool? NegativePressureIntermediateSupported { set; get; }

        /// <summary>
        /// ヘッド紙送り距離値を取得/設定します。
        /// </summary>
        [FromForm( Name = "headDistance" )]
        [DataMember( Name = "headDistance" )]
        public int HeadDistance { set; get; }

        /// <summary>
        /// ヘッド紙送り距離サポート有無値を取得/設定します。
        /// </summary>
        [FromForm( Name = "headDistanceSupported" )]
        [DataMember( Name = "headDistanceSupported" )]
        public bool? HeadDistanceSupported { set; get; }

        /// <summary>
        /// 両面デカル-給送間隔値を取得/設定します。
        /// </summary>
        [FromForm( Name = "decalDuplex" )]
        [DataMember( Name = "decalDuplex" )]
        public int DecalDuplex { set; get; }

        /// <summary>
        /// 両面デカル-給送間隔サポート有無値を取得/設定します。
        /// </summary>
        [FromForm( Name = "decalDuplexSupporte" )]
        [DataMember( Name = "decalDuplexSupporte" )]
        public bool? DecalDuplexSupported { set; get; }

        /// <summary>
        /// 片面デカル-給送間隔値を取得/設定します。
        /// </summary>
        [FromForm( Name = "decalSimplexFacedown" )]
        [DataMember( Name = "decalSimplexFacedown" )]
        public int DecalSimplexFacedown { set; get; }

        /// <summary>
        /// 片面デカル-給送間隔サポート有無値を取得/設定します。
        /// </summary>
        [FromForm( Name = "decalSimplexFacedownSupported" )]
        [DataMember( Name = "decalSimplexFacedownSupported" )]
        public bool? DecalSimplexFacedownSupported { set; get; }

        /// <summary>
        /// おもて面画像色ずれ補正値を取得/設定します。
        /// </summary>
        [FromForm( Name = "frontColCorrect" )]
        [DataMember( Name = "frontColCorrect" )]
        public int FrontColCorrect { set; get; }

        /// <summary>
        /// おもて面画像色ずれ補正サポート有無値を取得/設定します。
        /// </summary>
        [FromForm( Name = "frontColCorrectSupported" )]
        [DataMember( Name = "frontColCorrectSupported" )]
        public bool? FrontColCorrectSupported { set; get; }

        /// <summary>
        /// 裏面画像色ずれ補正値を取得/設定します。
        /// </summary>
        [FromForm( Name = "rearColCorrect" )]
        [DataMember( Name = "rearColCorrect" )]
        public int RearColCorrect { set; get; }

        /// <summary>
        /// 裏面画像色ずれ補正サポート有無値を取得/設定します。
        /// </summary>
        [FromForm( Name = "rearColCorrectSupported" )]
        [DataMember( Name = "rearColCorrectSupported" )]
        public bool? RearColCorrectSupported { set; get; }

        /// <summary>
        /// デッキ調整値を取得/設定します。
        /// </summary>
        [FromForm( Name = "deckAdjust" )]
        [DataMember( Name = "deckAdjust" )]
        public int DeckAdjust { set; get; }

        /// <summary>
        /// デッキ調整サポート有無値を取得/設定します。
        /// </summary>
        [FromForm( Name = "deckAdjustSupported" )]
        [DataMember( Name = "deckAdjustSupported" )]
        public bool? DeckAdjustSupported { set; get; }

        /// <summary>
        /// 搬送中間圧値を取得/設定します。
        /// </summary>
        [FromForm( Name = "negativePressurePrint" )]
        [DataMember( Name = "negativePressurePrint" )]
        public int NegativePressurePrint { set; get; }

        /// <summary>
        /// 搬送中間圧サポート有無値を取得/設定します。
        /// </summary>
        [FromForm( Name = "negativePressurePrintSupported" )]
        [DataMember( Name = "negativePressurePrintSupported" )]
        public bool? NegativePressurePrintSupported { set; get; }
        #endregion
    }
}
