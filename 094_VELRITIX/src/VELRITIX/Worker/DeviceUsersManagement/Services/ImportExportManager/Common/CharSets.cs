/*
 * Checks string values against named character-set rules and yields a message string when a value
 * breaks its rule. Each CharPatterns member is tied to a precompiled static Regex and, through a
 * dictionary filled once by the static constructor, to a description string. IsMatchPattern picks
 * the regex for the given pattern and runs it once over the value. It returns an empty string on
 * success or the pattern's description on failure, while GetDescription reads the same dictionary
 * directly. No state changes after type initialization, so calls can come in any order.
 */
namespace VELRITIX.Worker.DeviceUsersManagement.Services.ImportExportManager.Common
{
  using System.Collections.Generic;
  using System.Text.RegularExpressions;

  using Microsoft.Extensions.Logging;

  using OBROVIK.Utility.Ioc;

  /// <summary>
  /// The regexes here come in two kinds. Anchored ^[...]*$ classes list every allowed character and
  /// must match the whole value. Unanchored [...]+ classes list forbidden characters and need only
  /// one hit anywhere. Each kind reads the match result the opposite way, so a new pattern needs
  /// both a field and a case whose if-test fits its kind.
  /// </summary>
  internal class CharSets
  {

    #region static region
    //パターン
    //A1: 日本語以外のすべての文字（半角英数(スペース)・記号） 制御コード以外
    //A2: 半角数字のみ
    //A3: 半角英大文字・数字
    //A4: 半角英大文字 [A-F] ・数字
    //A5: 半角記号(* ? " < > |)以外のASCII文字(日本語を含む)
    //A6: [0-9] [スペース] [*] [#]
    //A7: 半角記号(\ / : ; , * ? " < > |)以外のASCII文字(日本語を含む)(CardNo = A5＋\)
    //A8: 半角記号(\ / : ; , * ? " < > |)以外のASCII文字(日本語を含む)(CardNo = A5＋\)
    //A9: 半角記号(\ / : ; , * ? " < > |)以外のASCII文字(日本語を含む)(CardNo = A5＋\)
    //A10: 半角記号(* ? " < > | \ / : +INTERVALの3つ=)以外のASCII文字(日本語を含む)(CardNo = A5＋\)

    //A11: [A-Za-z0-9-]
    //A12: 日本語以外のすべての文字[A-Za-z0-9!"#$%&'()*+,-./:;<=>?@[\]^_`{|}]
    //A14: [A-Za-z0-9!"#$%&'()*+.-./:;<=>?@[\]^_`{|}]
    //A15: 日本語以外のすべての文字
    //A16: 日本語以外のすべての文字[A-Za-z0-9!"#$%&'()*+.-/:;<=>?@^_`-{|}]
    //A17: [A-Za-z0-9i-_.:]
    //A18: [、/,]
    //A19: [HJ!,]
    //A20: [H,]
    //A21: [*\;:<>,?]
    //A22: [A-Fa-f0-9]
    //A23: [A-Za-z0-9-.:]
    //A24: [A-Za-z0-9-]

    //U1: すべての文字(null、制御文字以外)[\u0001-\uFFFF]
    //U5: 半角記号(* ? " < > |)
    //U6: 半角記号(* ? " < > |)以外のASCII文字(日本語を含む)
    //U61: 半角記号(* ? " < > |)及びbit数が16bit以下のUnicode以外のASCII文字(日本語を含む)
    //U6NJ: 半角記号(* ? " < > |)及び日本語以外のASCII文字
    //U7: 半角記号(\/:;,*?"<>|)
    //U8: 半角記号(* ? " < > |)以外のType6ASCII文字(日本語を含む)
    //U9: 半角記号(* ? " < > |)以外のType6ASCII文字(日本語を含む)、サロゲートペア
    //U12 = U7: 半角記号(\/:;,*?"<>|)

    //N1: [0-9][スペース][*][#][-]
    //N2: [0-9][スペース][+]
    //N3: [0-9]

    /// <summary>
    /// パターン種類
    /// </summary>
    public enum CharPatterns
    {
      /// <summary>
      /// パターン A1
      /// 日本語以外のすべての文字（半角英数(スペース)・記号） 制御コード以外
      /// </summary>
      A1,

      /// <summary>
      /// パターン A2
      /// 半角数字のみ
      /// </summary>
      A2,

      /// <summary>
      /// パターン A3
      /// 半角英大文字・数字
      /// </summary>
      A3,

      /// <summary>
      /// パターン A4
      /// 半角英大文字 [A-F] ・数字
      /// </summary>
      A4,

      /// <summary>
      /// パターン A5
      /// 半角記号(* ? " < > |)以外のASCII文字(日本語を含む)
      /// </summary>
      A5,

      /// <summary>
      /// パターン A6
      /// [0-9] [スペース] [*] [#]
      /// </summary>
      A6,

      /// <summary>
      /// パターン A7
      /// 半角記号(\ / : ; , * ? " < > |)以外のASCII文字(日本語を含む)(CardNo = A5＋\)
      /// </summary>
      A7,

      /// <summary>
      /// パターン A8
      /// 半角記号(\ / : ; , * ? " < > |)以外のASCII文字(日本語を含む)(CardNo = A5＋\)
      /// </summary>
      A8,

      /// <summary>
      /// パターン A9
      /// 半角記号(\ / : ; , * ? " < > |)以外のASCII文字(日本語を含む)(CardNo = A5＋\)
      /// </summary>
      A9,

      /// <summary>
      /// パターン A10
      /// 半角記号(* ? " < > | \ / : +INTERVALの3つ=)以外のASCII文字(日本語を含む)(CardNo = A5＋\)
      /// </summary>
      A10,

      /// <summary>
      /// パターン A11
      /// [A-Za-z0-9-]
      /// </summary>
      A11,

      /// <summary>
      /// パターン A12
      /// 日本語以外のすべての文字[A-Za-z0-9!"#$%&'()*+,-./:;<=>?@[\]^_`{|}]
      /// </summary>
      A12,

      /// <summary>
      /// パターン A14
      /// [A-Za-z0-9!"#$%&'()*+.-./:;<=>?@[\]^_`{|}]
      /// </summary>
      A14,

      /// <summary>
      /// パターン A15
      /// 日本語以外のすべての文字
      /// </summary>
      A15,

      /// <summary>
      /// パターン A16
      /// 日本語以外のすべての文字[A-Za-z0-9!"#$%&'()*+.-/:;<=>?@^_`-{|}]
      /// </summary>
      A16,

      /// <summary>
      /// パターン A17
      /// [A-Za-z0-9i-_.:]
      /// </summary>
      A17,

      /// <summary>
      /// パターン A18
      /// [、/,]
      /// </summary>
      A18,

      /// <summary>
      /// パターン A19
      /// [HJ!,]
      /// </summary>
      A19,

      /// <summary>
      /// パターン A20
      /// [H,]
      /// </summary>
      A20,

      /// <summary>
      /// パターン A21
      /// [*\;:<>,?]
      /// </summary>
      A21,

      /// <summary>
      /// パターン A22
      /// [A-Fa-f0-9]
      /// </summary>
      A22,

      /// <summary>
      /// パターン A23
      /// [A-Za-z0-9-.:]
      /// </summary>
      A23,

      //A24: [A-Za-z0-9-]
      /// <summary>
      /// パターン A24
      /// [A-Za-z0-9-]
      /// </summary>
      A24,

      /// <summary>
      /// パターン U1
      /// すべての文字(null、制御文字以外)[\u0001-\uFFFF]
      /// </summary>
      U1,

      /// <summary>
      /// パターン U5
      /// 半角記号(* ? " < > |)
      /// </summary>
      U5,

      /// <summary>
      /// パターン U6
      /// 半角記号(* ? " < > |)以外のASCII文字(日本語を含む)
      /// </summary>
      U6,

      /// <summary>
      /// パターン U6NJ
      /// 半角記号(* ? " < > |)及び日本語以外のASCII文字
      /// </summary>
      U6NJ,

      /// <summary>
      /// パターン U61
      /// 半角記号(* ? " < > |)及びbit数が16bit以下のUnicode以外のASCII文字(日本語を含む)
      /// </summary>
      U61,

      /// <summary>
      /// パターン U7
      /// 半角記号(\/:;,*?"<>|)
      /// </summary>
      U7,

      /// <summary>
      /// パターン U8
      /// 半角記号(* ? " < > |)以外のType6ASCII文字(日本語を含む)
      /// </summary>
      U8,

      /// <summary>
      /// パターン U9
      /// 半角記号(* ? " < > |)以外のType6ASCII文字(日本語を含む)、サロゲートペア
      /// </summary>
      U9,

      // N1: [0-9][スペース][*][#][-]
      /// <summary>
      /// パターン N1
      /// [0-9][スペース][*][#][-]
      /// </summary>
      N1,

      // N2: [0-9][スペース][+]
      /// <summary>
      /// パターン N2
      /// [0-9][スペース][+]
      /// </summary>
      N2,

      // N3: [0-9]
      /// <summary>
      /// パターン N3
      /// [0-9]
      /// </summary>
      N3
    }

    //A1: 日本語以外のすべての文字（半角英数(スペース)・記号） 制御コード以外
    private static readonly Regex patternA1 = new Regex(@"^[\x20-\x7Ey]*$");

    //A2: 半角数字のみ
    private static readonly Regex patternA2 = new Regex(@"^[0-9]*$");

    //A3: 半角英大文字・数字
    private static readonly Regex patternA3 = new Regex(@"^[A-Z0-9]*$");

    //A4: 半角英大文字 [A-F] ・数字
    private static readonly Regex patternA4 = new Regex(@"^[A-F0-9]*$");

    //A5: 半角記号(* ? " < > |)以外のASCII文字(日本語を含む)
    private static readonly Regex patternA5 = new Regex(@"[\x2A\x3F\x22\x3C\x3E\x7C\u0080-\uFFFF]+");

    //A6: [0-9] [スペース] [*] [#]
    private static readonly Regex patternA6 = new Regex(@"^[0-9\x20\x2A\x23]*$");

    //A7: 半角記号(\ / : ; , * ? " < > |)以外のASCII文字(日本語を含む)(CardNo = A5＋\)
    //A9: 半角記号(\ / : ; , * ? " < > |)以外のASCII文字(日本語を含む)
    private static readonly Regex patternA9 = new Regex(@"[\x5C\x2F\x3A\x3B\x2C\x2A\x3F\x22\x3C\x3E\x7C\u0080-\uFFFF]+");

    //A8: 半角記号(\ / : ; , * ? " < > |)以外のASCII文字(日本語を含む)(CardNo = A5＋\)
    //A10: 半角記号(\ / : * ? " < > | = + [ ])以外のASCII文字(日本語を含む)
    private static readonly Regex patternA10 = new Regex(@"[\x5C\x2F\x3A\x2A\x3F\x22\x3C\x3E\x7C\x3D\x2B\x5B\x5D\u0080-\uFFFF]+");

    // A11: [A-Za-z0-9-]
    private static readonly Regex patternA11 = new Regex(@"^[A-Za-z0-9\x2D]*$");

    //12: 日本語以外のすべての文字[A-Za-z0-9!"#$%&'()*+,-./:;<=>?@[\]^_`{|}]
    private static readonly Regex patternA12 = new Regex(@"[\x20\u0080-\uFFFF]+");

    //14: [A-Za-z0-9!"#$%&'()*+.-./:;<=>?@[\]^_`{|}]
    private static readonly Regex patternA14 = new Regex(@"[\x20\x2C\x5C\u0080-\uFFFF]+");

    //A15: 日本語以外のすべての文字
    private static readonly Regex patternA15 = new Regex(@"[\u0080-\uFFFF]+");

    //A16: 日本語以外のすべての文字[A-Za-z0-9!"#$%&'()*+.-/:;<=>?@^_`-{|}]
    private static readonly Regex patternA16 = new Regex(@"[\x20\x5C\u0080-\uFFFF]+");

    //A22: [A-Fa-f0-9]
    private static readonly Regex patternA22 = new Regex(@"^[A-Fa-f0-9]*$");

    //A17: [A-Za-z0-9i-_.:]
    private static readonly Regex patternA17 = new Regex(@"^[A-Za-z0-9\x2D\x5F\.\x3A]*$");

    //A18: [、/,]
    private static readonly Regex patternA18 = new Regex(@"^[\x5c\x2f\x2c]*$");

    //A19: [HJ!,]
    private static readonly Regex patternA19 = new Regex(@"^[\x5c\x21\x2c]*$");

    //A20: [H,]
    private static readonly Regex patternA20 = new Regex(@"^[\x5c\x2c]*$");

    //A21: [*\;:<>,?]
    private static readonly Regex patternA21 = new Regex(@"^[\x2a\x5c\x3b\x22\x3c\x3e\x2c\x3f]*$");

    //A23: [A-Za-z0-9-.:]
    private static readonly Regex patternA23 = new Regex(@"^[A-Za-z0-9\x2D\.\x3a]*$");

    // A24: [A-Za-z0-9-]
    private static readonly Regex patternA24 = new Regex(@"^[a-zA-Z0-9\-]*$");

    //U1: すべての文字(null、制御文字以外)[\u0001-\uFFFF]
    private static readonly Regex patternU1 = new Regex(@"^[\u0001-\uFFFF]*$");

    //U5: 半角記号(* ? " < > |)
    private static readonly Regex patternU5 = new Regex(@"[\x2A\x3F\x22\x3C\x3E\x7C]+");

    //U7: 半角記号(\/:;,*?"<>|)
    //U12 = U7: 半角記号(\/:;,*?"<>|)
    private static readonly Regex patternU7 = new Regex(@"[\x2F\x5C\x3A\x3B\x2C\x2A\x3F\x22\x3C\x3E\x7C]+");

    //U6: 半角記号(* ? " < > |)以外のASCII文字(日本語を含む)
    private static readonly Regex patternU6 = new Regex(@"^[\u0001-\u0009\u000B-\uFFFF]*$");

    //U6NJ: 半角記号(* ? " < > |)及び日本語以外のASCII文字
    private static readonly Regex patternU6_noJapanese = new Regex(@"^[\u0001-\u0009\u000B-\u2FFF\u3100-\u4DFF\u9FB0-\uFEFF\uFFF0-\uFFFF]*$");

    //U9: 半角記号(* ? " < > |)以外のType6ASCII文字(日本語を含む)、サロゲートペア
    private static readonly Regex patternU9 = new Regex(@"^[\u0001-\u0009\u000B-\uFFFF\uD800-\uDBFF\uDC00-\uDFFF]*$");

    //U61: 半角記号(* ? " < > |)及びbit数が16bit以下のUnicode以外のASCII文字(日本語を含む)
    private static readonly Regex patternU61 = new Regex(@"^[\u0001-\u007F\u0080-\u07FF]*$");

    //U8: 半角記号(* ? " < > |)以外のType6ASCII文字(日本語を含む)
    private static readonly Regex patternU8 = new Regex(@"^[\u0001-\uFFFF]*$");

    // N1: [0-9][スペース][*][#][-]
    private static readonly Regex patternN1 = new Regex(@"^[0-9\x20\x2A\x23\x2D]*$");

    // N2: [0-9][スペース][+]
    private static readonly Regex patternN2 = new Regex(@"^[0-9\x20\x2B]*$");

    // N3: 半角数字
    private static readonly Regex patternN3 = new Regex(@"^[0-9]*$");

    /// <summary>
    /// Maps each of the 34 CharPatterns members to the string IsMatchPattern returns on failure.
    /// Only the static constructor writes to it, and a member missing here would make both lookups
    /// throw KeyNotFoundException.
    /// </summary>
    private static Dictionary<CharPatterns, string> descriptionDictionary;

    /// <summary>
    /// Runs once before the first use of any static member, so the dictionary is complete before
    /// GetDescription or IsMatchPattern reads it. Dictionary.Add throws ArgumentException on a
    /// duplicate key, so adding a pattern twice would fail type initialization and make every later
    /// use of CharSets throw TypeInitializationException.
    /// </summary>
    static CharSets()
    {
      descriptionDictionary = new Dictionary<CharPatterns, string>();

      // Each key gets the string named after its own pattern, except that U6, U6NJ and U61 share
      // the A7 string. A caller therefore cannot tell those four patterns apart by the returned
      // text.
      descriptionDictionary.Add(CharPatterns.A1, "charset_A1");
      descriptionDictionary.Add(CharPatterns.A2, "charset_A2");
      descriptionDictionary.Add(CharPatterns.A3, "charset_A3");
      descriptionDictionary.Add(CharPatterns.A4, "charset_A4");
      descriptionDictionary.Add(CharPatterns.A5, "charset_A5");
      descriptionDictionary.Add(CharPatterns.A6, "charset_A6");
      descriptionDictionary.Add(CharPatterns.A7, "charset_A7");
      descriptionDictionary.Add(CharPatterns.A8, "charset_A8");
      descriptionDictionary.Add(CharPatterns.A9, "charset_A9");
      descriptionDictionary.Add(CharPatterns.A10, "charset_A10");
      descriptionDictionary.Add(CharPatterns.A11, "charset_A11");
      descriptionDictionary.Add(CharPatterns.A12, "charset_A12");
      descriptionDictionary.Add(CharPatterns.A14, "charset_A14");
      descriptionDictionary.Add(CharPatterns.A15, "charset_A15");
      descriptionDictionary.Add(CharPatterns.A16, "charset_A16");
      descriptionDictionary.Add(CharPatterns.A17, "charset_A17");
      descriptionDictionary.Add(CharPatterns.A18, "charset_A18");
      descriptionDictionary.Add(CharPatterns.A19, "charset_A19");
      descriptionDictionary.Add(CharPatterns.A20, "charset_A20");
      descriptionDictionary.Add(CharPatterns.A21, "charset_A21");
      descriptionDictionary.Add(CharPatterns.A22, "charset_A22");
      descriptionDictionary.Add(CharPatterns.A23, "charset_A23");
      descriptionDictionary.Add(CharPatterns.A24, "charset_A24");
      descriptionDictionary.Add(CharPatterns.U1, "charset_U1");
      descriptionDictionary.Add(CharPatterns.U5, "charset_U5");
      descriptionDictionary.Add(CharPatterns.U6, "charset_A7"); // U6 と A7 は同じ出力文言とする
      descriptionDictionary.Add(CharPatterns.U6NJ, "charset_A7"); // U6NJ と A7 は同じ出力文言とする
      descriptionDictionary.Add(CharPatterns.U61, "charset_A7"); // U61 と A7 は同じ出力文言とする
      descriptionDictionary.Add(CharPatterns.U7, "charset_U7");
      descriptionDictionary.Add(CharPatterns.U8, "charset_U8");
      descriptionDictionary.Add(CharPatterns.U9, "charset_U9");
      descriptionDictionary.Add(CharPatterns.N1, "charset_N1");
      descriptionDictionary.Add(CharPatterns.N2, "charset_N2");
      descriptionDictionary.Add(CharPatterns.N3, "charset_N3");

    }

    /// <summary>
    /// パターンに対応する出力文言を返します。
    /// </summary>
    public static string GetDescription(CharPatterns pattern)
    {
      // This is an indexer lookup, so an integer cast to CharPatterns outside the named members
      // has no key and throws KeyNotFoundException rather than returning null.
      return descriptionDictionary[pattern];
    }

    /// <summary>
    /// 正規表現に合致するか判定し、合致しない場合は出力文言を返します。
    /// </summary>
    public static string IsMatchPattern(CharPatterns pattern, string value)
    {

      // Stays empty when the value passes, so callers take string.Empty, not null, to mean the
      // value is valid.
      var outputMessage = string.Empty;

      // Regex.Match throws ArgumentNullException for a null value, so a null field must be handled
      // before this call. Each case reads only its own regex and its own dictionary key.
      switch (pattern)
      {
        case CharPatterns.A1:
          if (!patternA1.Match(value).Success)
          {
            outputMessage = descriptionDictionary[CharPatterns.A1];
          }
          break;
        // This is a whitelist case. With ^, $ and *, the whole value must consist of allowed
        // characters, so a failed match is the error. Example: "123" passes and returns empty,
        // "12a" cannot match and returns the A2 string, and "" matches zero characters and passes.
        case CharPatterns.A2:
          if (!patternA2.Match(value).Success)
          {
            outputMessage = descriptionDictionary[CharPatterns.A2];
          }
          break;
        case CharPatterns.A3:
          if (!patternA3.Match(value).Success)
          {
            outputMessage = descriptionDictionary[CharPatterns.A3];
          }
          break;
        case CharPatterns.A4:
          if (!patternA4.Match(value).Success)
          {
            outputMessage = descriptionDictionary[CharPatterns.A4];
          }
          break;
        // This is a blacklist case. The regex lists forbidden characters without anchors, so one
        // hit anywhere is the error and the test is not negated. Example: "ab*c" matches at the
        // asterisk and returns the A5 string, "abc" finds nothing and returns empty, and "" can
        // never match one or more characters, so it passes.
        case CharPatterns.A5:
          if (patternA5.Match(value).Success)
          {
            outputMessage = descriptionDictionary[CharPatterns.A5];
          }
          break;
        case CharPatterns.A6:
          if (!patternA6.Match(value).Success)
          {
            outputMessage = descriptionDictionary[CharPatterns.A6];
          }
          break;
        case CharPatterns.A7:
        case CharPatterns.A8:
          break;
        // A9 forbids a wider set than A5, so "a/b" passes A5 but returns the A9 string here.
        case CharPatterns.A9:
          if (patternA9.Match(value).Success)
          {
            outputMessage = descriptionDictionary[CharPatterns.A9];
          }
          break;
        case CharPatterns.A10:
          if (patternA10.Match(value).Success)
          {
            outputMessage = descriptionDictionary[CharPatterns.A10];
          }
          break;
        case CharPatterns.A11:
          if (!patternA11.Match(value).Success)
          {
            outputMessage = descriptionDictionary[CharPatterns.A11];
          }
          break;
        case CharPatterns.A12:
          if (patternA12.Match(value).Success)
          {
            outputMessage = descriptionDictionary[CharPatterns.A12];
          }
          break;
        case CharPatterns.A14:
          if (patternA14.Match(value).Success)
          {
            outputMessage = descriptionDictionary[CharPatterns.A14];
          }
          break;
        case CharPatterns.A15:
          if (patternA15.Match(value).Success)
          {
            outputMessage = descriptionDictionary[CharPatterns.A15];
          }
          break;
        case CharPatterns.A16:
          if (patternA16.Match(value).Success)
          {
            outputMessage = descriptionDictionary[CharPatterns.A16];
          }
          break;
        // Whitelist over letters, digits and the few symbols in its class; "" passes because of
        // the *.
        case CharPatterns.A17:
          if (!patternA17.Match(value).Success)
          {
            outputMessage = descriptionDictionary[CharPatterns.A17];
          }
          break;
        // A18 to A21 use anchored classes but report when the match succeeds, that is, when the
        // whole value consists only of the listed characters. Because the class is followed by *,
        // an empty value also matches and gets the message. A value with any other character, such
        // as "a,", fails the match and returns empty.
        case CharPatterns.A18:
          if (patternA18.Match(value).Success)
          {
            outputMessage = descriptionDictionary[CharPatterns.A18];
          }
          break;

        case CharPatterns.A19:
          if (patternA19.Match(value).Success)
          {
            outputMessage = descriptionDictionary[CharPatterns.A19];
          }
          break;

        case CharPatterns.A20:
          if (patternA20.Match(value).Success)
          {
            outputMessage = descriptionDictionary[CharPatterns.A20];
          }
          break;
        case CharPatterns.A21:
          if (patternA21.Match(value).Success)
          {
            outputMessage = descriptionDictionary[CharPatterns.A21];
          }
          break;
        // Unlike A4, lower-case a-f is allowed, so "1f" passes here but fails A4.
        case CharPatterns.A22:
          if (!patternA22.Match(value).Success)
          {
            outputMessage = descriptionDictionary[CharPatterns.A22];
          }
          break;

        case CharPatterns.A23:
          if (!patternA23.Match(value).Success)
          {
            outputMessage = descriptionDictionary[CharPatterns.A23];
          }
          break;

        case CharPatterns.A24:
          if (!patternA24.Match(value).Success)
          {
            outputMessage = descriptionDictionary[CharPatterns.A24];
          }
          break;

        case CharPatterns.U1:
          if (!patternU1.Match(value).Success)
          {
            outputMessage = descriptionDictionary[CharPatterns.U1];
          }
          break;
        // U5 is a blacklist of the six symbols alone; unlike A5, non-ASCII characters do not
        // trigger it.
        case CharPatterns.U5:
          if (patternU5.Match(value).Success)
          {
            outputMessage = descriptionDictionary[CharPatterns.U5];
          }
          break;
        case CharPatterns.U6:
          if (!patternU6.Match(value).Success)
          {
            outputMessage = descriptionDictionary[CharPatterns.U6];
          }
          break;
        case CharPatterns.U6NJ:
          if (!patternU6_noJapanese.Match(value).Success)
          {
            outputMessage = descriptionDictionary[CharPatterns.U6NJ];
          }
          break;
        case CharPatterns.U61:
          if (!patternU61.Match(value).Success)
          {
            outputMessage = descriptionDictionary[CharPatterns.U61];
          }
          break;
        // U7 is a blacklist like U5 with more characters added; any one of them anywhere returns
        // the U7 string.
        case CharPatterns.U7:
          if (patternU7.Match(value).Success)
          {
            outputMessage = descriptionDictionary[CharPatterns.U7];
          }
          break;
        case CharPatterns.U8:
          if (!patternU8.Match(value).Success)
          {
            outputMessage = descriptionDictionary[CharPatterns.U8];
          }
          break;
        case CharPatterns.U9:
          if (!patternU9.Match(value).Success)
          {
            outputMessage = descriptionDictionary[CharPatterns.U9];
          }
          break;
        // N1 adds a hyphen to A6's set of digits, space, asterisk and hash, so "03-1234" passes
        // here though it would fail A6.
        case CharPatterns.N1:
          if (!patternN1.Match(value).Success)
          {
            outputMessage = descriptionDictionary[CharPatterns.N1];
          }
          break;
        // Allows only digits, space and plus, so "+81 3" passes and "03-1" fails.
        case CharPatterns.N2:
          if (!patternN2.Match(value).Success)
          {
            outputMessage = descriptionDictionary[CharPatterns.N2];
          }
          break;
        // Uses the same regex text as A2 but returns its own N3 string.
        case CharPatterns.N3:
          if (!patternN3.Match(value).Success)
          {
            outputMessage = descriptionDictionary[CharPatterns.N3];
          }
          break;
        // Reached only for a value that is no named member, such as an integer cast to
        // CharPatterns, because every named member has a case above.
        default:
            // The logger is resolved from the IoC container here rather than kept in a field. The
            // error is logged before the throw, so the unhandled pattern reaches the log even if
            // the caller catches the exception.
            IoC.Instance().Get<ILogger<CharSets>>().LogError("IsMatchPattern validation for pattern {0} is not implemented", pattern);
            throw new System.NotImplementedException();
      }
      
      // Empty means the value passed its pattern. Otherwise this is the dictionary string for the
      // checked pattern, never a text built from the value itself.
      return outputMessage;
    }

    #endregion
  }

}
