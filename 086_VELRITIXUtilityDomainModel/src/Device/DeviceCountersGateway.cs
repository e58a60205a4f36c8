using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.Device;

/// <summary>
/// DeviceCounters（ゲートウェイ用）
/// </summary>
public class DeviceCountersGateway : DeviceCounters
{
    #region 列挙順

    /// <summary>
    /// コピー機com合計
    /// </summary>
    [DataMember(Name = "copierSum")]
    public long? CopierSum { get; set; }

    /// <summary>
    /// コピー機カラー2
    /// </summary>
    [DataMember(Name = "copierTwoColor")]
    public long? CopierTwoColor { get; set; }

    /// <summary>
    /// プリンタcom合計
    /// </summary>
    [DataMember(Name = "printerSum")]
    public long? PrinterSum { get; set; }

    /// <summary>
    /// プリンタカラー2
    /// </summary>
    [DataMember(Name = "printerTwoColor")]
    public long? PrinterTwoColor { get; set; }

    /// <summary>
    /// プリンタカラーS
    /// </summary>
    [DataMember(Name = "printerSingleColor")]
    public long? PrinterSingleColor { get; set; }

    /// <summary>
    /// FAX合計com
    /// </summary>
    [DataMember(Name = "faxTotal")]
    public long? FaxTotal { get; set; }

    /// <summary>
    /// FAX com合計
    /// </summary>
    [DataMember(Name = "faxSum")]
    public long? FaxSum { get; set; }

    /// <summary>
    /// その他NW機能com合計
    /// </summary>
    [DataMember(Name = "otherTotal")]
    public long? OtherTotal { get; set; }

    /// <summary>
    /// その他NW機能モノクロ
    /// </summary>
    [DataMember(Name = "otherBlackAndWhite")]
    public long? OtherBlackAndWhite { get; set; }

    /// <summary>
    /// その他NW機能com合計
    /// </summary>
    [DataMember(Name = "otherSum")]
    public long? OtherSum { get; set; }

    /// <summary>
    /// その他NW機能フルカラー
    /// </summary>
    [DataMember(Name = "otherFullColor")]
    public long? OtherFullColor { get; set; }

    /// <summary>
    /// その他NW機能カラー2
    /// </summary>
    [DataMember(Name = "otherTwoColor")]
    public long? OtherTwoColor { get; set; }

    /// <summary>
    /// その他NW機能カラーS
    /// </summary>
    [DataMember(Name = "otherSingleColor")]
    public long? OtherSingleColor { get; set; }

    /// <summary>
    /// 総合計com合計
    /// </summary>
    [DataMember(Name = "totalSum")]
    public long? TotalSum { get; set; }

    /// <summary>
    /// 総合計com2
    /// </summary>
    [DataMember(Name = "totalTwoColor")]
    public long? TotalTwoColor { get; set; }

    /// <summary>
    /// 総合計com低解像度
    /// </summary>
    [DataMember(Name = "totalLow")]
    public long? TotalLow { get; set; }

    /// <summary>
    /// 総合計com中解像度
    /// </summary>
    [DataMember(Name = "totalMiddle")]
    public long? TotalMiddle { get; set; }

    /// <summary>
    /// 総合計com高解像度
    /// </summary>
    [DataMember(Name = "totalHigh")]
    public long? TotalHigh { get; set; }

    /// <summary>
    /// 大判出力機能(社内校正)com合計
    /// </summary>
    [DataMember(Name = "largeTotal")]
    public long? LargeTotal { get; set; }

    /// <summary>
    /// 大判出力機能(社内校正)com白黒
    /// </summary>
    [DataMember(Name = "largeBlackAndWhite")]
    public long? LargeBlackAndWhite { get; set; }

    /// <summary>
    /// 大判出力機能(社内校正)com合計
    /// </summary>
    [DataMember(Name = "largeSum")]
    public long? LargeSum { get; set; }

    /// <summary>
    /// 大判出力機能(社内校正)comフルカラー
    /// </summary>
    [DataMember(Name = "largeFullColor")]
    public long? LargeFullColor { get; set; }

    /// <summary>
    /// 大判出力機能(社内校正)comカラー2
    /// </summary>
    [DataMember(Name = "largeTwoColor")]
    public long? LargeTwoColor { get; set; }

    /// <summary>
    /// 大判出力機能(社内校正)comカラーS
    /// </summary>
    [DataMember(Name = "largeSingleColor")]
    public long? LargeSingleColor { get; set; }

    /// <summary>
    /// 両面com大型紙
    /// </summary>
    [DataMember(Name = "duplexLarge")]
    public long? DuplexLarge { get; set; }

    /// <summary>
    /// 両面com両面印刷
    /// </summary>
    [DataMember(Name = "duplexDoubleClick")]
    public long? DuplexDoubleClick { get; set; }

    /// <summary>
    /// 読込枚数com-コピー機com白黒
    /// </summary>
    [DataMember(Name = "scannedCopierBlackAndWhite")]
    public long? ScannedCopierBlackAndWhite { get; set; }

    /// <summary>
    /// 読込枚数com-コピー機com合計
    /// </summary>
    [DataMember(Name = "scannedCopierSum")]
    public long? ScannedCopierSum { get; set; }

    /// <summary>
    /// 読込枚数com-FAXcom白黒
    /// </summary>
    [DataMember(Name = "scannedFaxBlackAndWhite")]
    public long? ScannedFaxBlackAndWhite { get; set; }

    /// <summary>
    /// 読込枚数com-FAXcom合計
    /// </summary>
    [DataMember(Name = "scannedFaxSum")]
    public long? ScannedFaxSum { get; set; }

    /// <summary>
    /// 読込枚数com-emailcom合計
    /// </summary>
    [DataMember(Name = "scannedEmailTotal")]
    public long? ScannedEmailTotal { get; set; }

    /// <summary>
    /// 読込枚数com-emailcom白黒
    /// </summary>
    [DataMember(Name = "scannedEmailBlackAndWhite")]
    public long? ScannedEmailBlackAndWhite { get; set; }

    /// <summary>
    /// 読込枚数com-emailcom合計
    /// </summary>
    [DataMember(Name = "scannedEmailSum")]
    public long? ScannedEmailSum { get; set; }

    /// <summary>
    /// 読込枚数com-netscancom合計
    /// </summary>
    [DataMember(Name = "scannedNetTotal")]
    public long? ScannedNetTotal { get; set; }

    /// <summary>
    /// 読込枚数com-netscancom白黒
    /// </summary>
    [DataMember(Name = "scannedNetBlackAndWhite")]
    public long? ScannedNetBlackAndWhite { get; set; }

    /// <summary>
    /// 読込枚数com-netscancom合計
    /// </summary>
    [DataMember(Name = "scannedNetSum")]
    public long? ScannedNetSum { get; set; }

    /// <summary>
    /// 読込枚数com-total(すべて)com白黒
    /// </summary>
    [DataMember(Name = "scannedTotalBlackAndWhite")]
    public long? ScannedTotalBlackAndWhite { get; set; }

    /// <summary>
    /// 読込枚数com-total(すべて)com合計
    /// </summary>
    [DataMember(Name = "scannedTotalSum")]
    public long? ScannedTotalSum { get; set; }

    /// <summary>
    /// 使用枚数com印刷com合計
    /// </summary>
    [DataMember(Name = "usagePrintTotal")]
    public long? UsagePrintTotal { get; set; }

    /// <summary>
    /// 使用枚数com印刷com白黒
    /// </summary>
    [DataMember(Name = "usagePrintBlackAndWhite")]
    public long? UsagePrintBlackAndWhite { get; set; }

    /// <summary>
    /// 使用枚数com印刷com合計
    /// </summary>
    [DataMember(Name = "usagePrintSum")]
    public long? UsagePrintSum { get; set; }

    /// <summary>
    /// 使用枚数com印刷comフルカラー
    /// </summary>
    [DataMember(Name = "usagePrintFullColor")]
    public long? UsagePrintFullColor { get; set; }

    /// <summary>
    /// 使用枚数com印刷comカラー2
    /// </summary>
    [DataMember(Name = "usagePrintTwoColor")]
    public long? UsagePrintTwoColor { get; set; }

    /// <summary>
    /// 使用枚数com印刷comカラーS
    /// </summary>
    [DataMember(Name = "usagePrintSingleColor")]
    public long? UsagePrintSingleColor { get; set; }

    /// <summary>
    /// 使用枚数com読込com合計
    /// </summary>
    [DataMember(Name = "usageScanTotal")]
    public long? UsageScanTotal { get; set; }

    /// <summary>
    /// 使用枚数com読込com白黒
    /// </summary>
    [DataMember(Name = "usageScanBlackAndWhite")]
    public long? UsageScanBlackAndWhite { get; set; }

    /// <summary>
    /// 使用枚数com読込com合計
    /// </summary>
    [DataMember(Name = "usageScanSum")]
    public long? UsageScanSum { get; set; }

    /// <summary>
    /// 使い分け枚数com標準com合計
    /// </summary>
    [DataMember(Name = "usageProfessionalTotal")]
    public long? UsageProfessionalTotal { get; set; }

    /// <summary>
    /// 使い分け枚数com標準com部分合計
    /// </summary>
    [DataMember(Name = "usageProfessionalAccentTotal")]
    public long? UsageProfessionalAccentTotal { get; set; }

    /// <summary>
    /// 使い分け枚数comオフィスcom合計
    /// </summary>
    [DataMember(Name = "usageOfficeTotal")]
    public long? UsageOfficeTotal { get; set; }

    /// <summary>
    /// 使い分け枚数comオフィスcom部分合計
    /// </summary>
    [DataMember(Name = "usageOfficeAccentTotal")]
    public long? UsageOfficeAccentTotal { get; set; }

    /// <summary>
    /// 他カウンタcom現像合計
    /// </summary>
    [DataMember(Name = "otherDevelopTotal")]
    public long? OtherDevelopTotal { get; set; }

    /// <summary>
    /// 他カウンタcom現像com白黒
    /// </summary>
    [DataMember(Name = "otherDevelopBlackAndWhite")]
    public long? OtherDevelopBlackAndWhite { get; set; }

    /// <summary>
    /// 他カウンタcom現像com合計
    /// </summary>
    [DataMember(Name = "otherDevelopSum")]
    public long? OtherDevelopSum { get; set; }

    /// <summary>
    /// 他カウンタcomステープル合計
    /// </summary>
    [DataMember(Name = "otherStapleTotal")]
    public long? OtherStapleTotal { get; set; }

    /// <summary>
    /// 他カウンタcom両面(両面原稿、君す)com合計
    /// </summary>
    [DataMember(Name = "otherDoubleClickTotal")]
    public long? OtherDoubleClickTotal { get; set; }

    /// <summary>
    /// 他カウンタcom両面(両面原稿、君す)com白黒
    /// </summary>
    [DataMember(Name = "otherDoubleClickBlackAndWhite")]
    public long? OtherDoubleClickBlackAndWhite { get; set; }

    /// <summary>
    /// 他カウンタcom両面(両面原稿、君す)com合計
    /// </summary>
    [DataMember(Name = "otherDoubleClickSum")]
    public long? OtherDoubleClickSum { get; set; }

    /// <summary>
    /// 他カウンタcom両面(両面原稿、君す)comフルカラー
    /// </summary>
    [DataMember(Name = "otherDoubleClickFullColor")]
    public long? OtherDoubleClickFullColor { get; set; }

    /// <summary>
    /// 他カウンタcom両面(両面原稿、君す)comカラー2
    /// </summary>
    [DataMember(Name = "otherDoubleClickTwoColor")]
    public long? OtherDoubleClickTwoColor { get; set; }

    /// <summary>
    /// 他カウンタcom両面(両面原稿、君す)comカラーS
    /// </summary>
    [DataMember(Name = "otherDoubleClickSingleColor")]
    public long? OtherDoubleClickSingleColor { get; set; }

    /// <summary>
    /// 他カウンタcomFAX(送信)合計
    /// </summary>
    [DataMember(Name = "otherFaxSendTotal")]
    public long? OtherFaxSendTotal { get; set; }

    /// <summary>
    /// 他カウンタcomFAX(受信)合計
    /// </summary>
    [DataMember(Name = "otherFaxReceiveTotal")]
    public long? OtherFaxReceiveTotal { get; set; }

    /// <summary>
    /// 他カウンタcom構成ページ合計
    /// </summary>
    [DataMember(Name = "otherConfigurationTotal")]
    public long? OtherConfigurationTotal { get; set; }

    /// <summary>
    /// 他カウンタcomリニアフィート合計
    /// </summary>
    [DataMember(Name = "otherLinearFeetTotal")]
    public long? OtherLinearFeetTotal { get; set; }

    /// <summary>
    /// ライフカウンタcom合計
    /// </summary>
    [DataMember(Name = "lifeCountTotal")]
    public long? LifeCountTotal { get; set; }

    /// <summary>
    /// カラーライフカウンタcom合計
    /// </summary>
    [DataMember(Name = "colorLifeCountTotal")]
    public long? ColorLifeCountTotal { get; set; }

    #endregion
}
