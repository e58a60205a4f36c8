/*
 * Splits one DateTime sanitization time into year, month, day and hour fields selected by property
 * ID 60046 to 60049, and builds it back again. Initialize stores the property, and both
 * conversions switch on its Id. For any other ID the DateTime is returned unchanged. Ui2Vo for the
 * first three IDs only saves a part into static fields shared by every instance, and the 60049
 * call builds the result from them. So the year, month and day conversions must run before the
 * hour one, or the DateTime constructor gets 0 values and throws.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using static VELRITIX.AccessDevice.DeviceController.KmwsDeviceController;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.Log;

namespace VELRITIX.AccessDevice.DeviceController.Convertors;

/// <summary>
/// 日付変換処理
/// </summary>
internal class SanitizationTimeConvertor : IPropertyConvertor
{
    /// <summary>
    /// Logger
    /// </summary>
    private static readonly Microsoft.Extensions.Logging.ILogger Logger = OBROVIK.Utility.Common.Log.Logger.Create<OnOffTypeConvertor>();

    /// <summary>
    /// このオプションのプロパティ情報
    /// </summary>
    private KmwsProperty torlelinProperty;

    /// <summary>
    /// These fields keep their values between calls and across instances; they start at 0 until the
    /// matching ID has been converted.
    /// </summary>
    private static int year;
    private static int month;
    private static int day;
    private static int hour;

    /// <summary>
    /// 初期化します。
    /// UiValueを生成するのに必要なvoValueのリストを
    /// resultNodesから取り出しておきます。
    /// </summary>
    /// <param name="resultAdf">resultAdf</param>
    /// <param name="torlelinProperty">torlelinProperty</param>
    public void Initialize(List<XmlNode> resultAdf, KmwsProperty torlelinProperty)
    {
        // Must be called before either conversion, because both read torlelinProperty.Id.
        this.torlelinProperty = torlelinProperty;
        Logger.LogDebug("Initializing SanitizationConvertor");
    }

    /// <summary>
    /// VO型から画面表示用プロバティ型へ変換します。
    /// </summary>
    /// <param name="voValue">VO型の値</param>
    /// <returns>画面表示用プロパティ値</returns>
    public object Vo2Ui(object voValue)
    {
        // The input must be a boxed DateTime; the chosen part comes back as a boxed int.
        var sanitizationTime = (DateTime)voValue;

        switch (torlelinProperty.Id)
        {
            case 60046:
                return sanitizationTime.Year;
            case 60047:
                return sanitizationTime.Month;
            case 60048:
                return sanitizationTime.Day;
            case 60049:
            {
                return sanitizationTime.Hour;
            }
        }

        // default
        return sanitizationTime;
    }

    /// <summary>
    /// 画面表示用プロバティ型からVO型へ変換します。
    /// </summary>
    /// <param name="uiValue">画面表示用プロパティ値</param>
    /// <returns>VO型の値</returns>
    public object Ui2Vo(object uiValue)
    {
        // The input must be a DateTime even for the hour ID, because only its Hour is used there.
        var sanitizationTime = (DateTime)uiValue;

        switch (torlelinProperty.Id)
        {
            case 60046:
                if (uiValue != null)
                {
                    year = sanitizationTime.Year;
                }

                break;
            case 60047:
                if (uiValue != null)
                {
                    month = sanitizationTime.Month;
                }

                break;
            case 60048:
                if (uiValue != null)
                {
                    day = sanitizationTime.Day;
                }

                break;
            case 60049:
            {
                hour = sanitizationTime.Hour;

                // Minutes and seconds are always zero; for example, saved parts Y, M and D with
                // hour 10 give Y-M-D 10:00:00.
                return new DateTime(year, month, day, hour, 0, 0);
            }
        }

        // default
        return sanitizationTime;
    }
}
