using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings;
using System;
using System.Collections.Generic;
using System.Linq;

namespace VELRITIX.AccessDevice.DeviceController.Convertors;

/// <summary>
/// 静的な文字列変換処理補助クラス
/// </summary>
internal sealed class StaticMapperHelper
{
    /// <summary>
    /// ExecutionAndPublication builds each mapper once, even when the first accesses happen at the
    /// same time, and every caller shares that single instance.
    /// </summary>
    private static readonly Lazy<ScheduledReportIntervalMapper> Impl = new(() => new ScheduledReportIntervalMapper(), System.Threading.LazyThreadSafetyMode.ExecutionAndPublication);

    private static readonly Lazy<DayOfWeekMapper> ImplDayOfWeekMapper = new(() => new DayOfWeekMapper(), System.Threading.LazyThreadSafetyMode.ExecutionAndPublication);

    /// <summary>
    /// ScheduledReportIntervalMapper
    /// </summary>
    public static ScheduledReportIntervalMapper ScheduledReportIntervalMapper => Impl.Value;

    /// <summary>
    /// DayOfWeekMapper
    /// </summary>
    public static DayOfWeekMapper DayOfWeekMapper => ImplDayOfWeekMapper.Value;

    /// <summary>
    /// The ScheduledReportIntervalMapper (the form the convertors call).
    /// </summary>
    public static ScheduledReportIntervalMapper Instance() => ScheduledReportIntervalMapper;

    /// <summary>
    /// The DayOfWeekMapper (the form the convertors call).
    /// </summary>
    public static DayOfWeekMapper GetDayOfWeekMapper() => DayOfWeekMapper;
}

/// <summary>
/// ScheduledReportIntervalMapperマップ用クラス
/// </summary>
/// <remarks>
/// uiValueとvoValueが違うため、文字辞書クラス(EnumMapper)に組み込むことが出来なかったので自作で用意しました。
/// シリアライズ不可
/// </remarks>
internal sealed class ScheduledReportIntervalMapper
{
    private readonly Dictionary<string, MAIL_SENDING_INTERVAL_TYPE> dic;

    /// <summary>
    /// constructor
    /// </summary>
    public ScheduledReportIntervalMapper()
    {
        dic = new Dictionary<string, MAIL_SENDING_INTERVAL_TYPE>();
        Initialize();
    }

    /// <summary>
    /// Initialize
    /// </summary>
    private void Initialize()
    {
        // Add throws ArgumentException on a duplicate key, so each screen name may appear only
        // once.
        dic.Clear();
        dic.Add("None", MAIL_SENDING_INTERVAL_TYPE.NONE);
        dic.Add("Monthly", MAIL_SENDING_INTERVAL_TYPE.MONTH);
        dic.Add("Weekly", MAIL_SENDING_INTERVAL_TYPE.WEEK);
        dic.Add("Daily", MAIL_SENDING_INTERVAL_TYPE.DAY);
        dic.Add("Hourly", MAIL_SENDING_INTERVAL_TYPE.TIME);
    }

    /// <summary>
    /// リバース変換
    /// </summary>
    /// <param name="src">変換したい値</param>
    /// <returns>VO値</returns>
    public MAIL_SENDING_INTERVAL_TYPE Reverse(string src)
    {
        // The indexer throws KeyNotFoundException for an unknown name and ArgumentNullException
        // for null.
        return dic[src];
    }

    /// <summary>
    /// 変換
    /// </summary>
    /// <param name="src">変換したい値</param>
    /// <returns>UI値</returns>
    /// <summary>VO2UI in the form the convertors call.</summary>
    public string Vo2Ui(MAIL_SENDING_INTERVAL_TYPE src) => VO2UI(src);

    /// <summary>Reverse in the form the convertors call.</summary>
    public MAIL_SENDING_INTERVAL_TYPE Ui2Vo(string src) => Reverse(src);

    public string VO2UI(MAIL_SENDING_INTERVAL_TYPE src)
    {
        // A linear search over the keys returns null when no entry maps to src. The mapped values
        // are distinct, so the first match is the only match.
        return dic.Keys.FirstOrDefault(x => dic[x].Equals(src));
    }
}

/// <summary>
/// DayOfWeek値変換用クラス
/// </summary>
/// <remarks>
/// uiValueとvoValueが違うため、文字辞書クラス(EnumMapper)に組み込むことが出来なかったので自作で用意しました。
/// シリアライズ不可
/// </remarks>
internal sealed class DayOfWeekMapper
{
    private readonly Dictionary<string, WEEK_TYPE> dic;

    /// <summary>
    /// constructor
    /// </summary>
    public DayOfWeekMapper()
    {
        dic = new Dictionary<string, WEEK_TYPE>();
        Initialize();
    }

    /// <summary>
    /// Initialize
    /// </summary>
    private void Initialize()
    {
        // The keys are the English day names that the screen uses, one per WEEK_TYPE value.
        dic.Clear();
        dic.Add("Sunday", WEEK_TYPE.SUNDAY);
        dic.Add("Monday", WEEK_TYPE.MONDAY);
        dic.Add("Tuesday", WEEK_TYPE.TUESDAY);
        dic.Add("Wednesday", WEEK_TYPE.WEDNESDAY);
        dic.Add("Thursday", WEEK_TYPE.THURSDAY);
        dic.Add("Friday", WEEK_TYPE.FRIDAY);
        dic.Add("Saturday", WEEK_TYPE.SATURDAY);
    }

    /// <summary>
    /// リバース変換
    /// </summary>
    /// <param name="src">変換したい値</param>
    /// <returns>VO値</returns>
    public WEEK_TYPE Reverse(string src)
    {
        // The indexer throws KeyNotFoundException for an unknown day name and
        // ArgumentNullException for null.
        return dic[src];
    }

    /// <summary>
    /// 変換
    /// </summary>
    /// <param name="src">変換したい値</param>
    /// <returns>UI値</returns>
    /// <summary>VO2UI in the form the convertors call.</summary>
    public string Vo2Ui(WEEK_TYPE src) => VO2UI(src);

    /// <summary>Reverse in the form the convertors call.</summary>
    public WEEK_TYPE Ui2Vo(string src) => Reverse(src);

    public string VO2UI(WEEK_TYPE src)
    {
        // Returns null when no day name maps to src. Each WEEK_TYPE appears once, so the match is
        // unique.
        return dic.Keys.FirstOrDefault(x => dic[x].Equals(src));
    }
}
