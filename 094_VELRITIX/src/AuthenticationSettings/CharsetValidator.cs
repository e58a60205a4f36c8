using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Ioc;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace AuthenticationSettings
{
    /// <summary>
    /// Symbols to check input for creating users
    /// </summary>
    internal class CharsetValidator
    {
        #region Regex expressions

        /// <summary>
        /// Printable ASCII symbols (0x20 - 0x7E). From space to tilde
        /// </summary>
        private static readonly Regex printableAsciiRegex = new Regex(@"^[\x20-\x7Ey]*$");

        /// <summary>
        /// Printable Numeric symbols from the Character and Numeral Code Table"
        /// </summary>
        private static readonly Regex numericRegex = new Regex(@"^[0-9]*$");

        /// <summary>
        /// Printable Alphanumeric symbols from the Character and Numeral Code Table"
        /// </summary>
        private static readonly Regex upperAlphanumericRegex = new Regex(@"^[A-Z0-9]*$");

        /// <summary>
        /// Printable Hexadecimal symbols from the Character and Numeral Code Table",
        /// 0x30-0x39, 0x41-0x46
        /// </summary>
        private static readonly Regex upperHexRegex = new Regex(@"^[A-F0-9]*$");

        /// <summary>
        /// Printable symbols from the Character and Numeral Code Table except *, ? , ",
        /// less than, greater than, |, and those in the range of from 0x80 to 0xFFFF",
        /// 0x2A, 0x3F, 0x22, 0x3C, 0x3E, 0x7C, 0x0080-0xFFFF
        /// </summary>
        private static readonly Regex invalidPathSymbolsRegex = new Regex(@"[\x2A\x3F\x22\x3C\x3E\x7C\u0080-\uFFFF]+");

        /// <summary>
        /// Printable symbols from 0 to 9, space, *, #",
        /// 0x30-0x39, 0x20, 0x2A, 0x23
        /// </summary>
        private static readonly Regex dialNumberRegex = new Regex(@"^[0-9\x20\x2A\x23]*$");

        /// <summary>
        /// Printable symbols from the Character and Numeral Code Table except /, \, :, ;, comma, *, ? ,
        /// ", less than, greater than, |, and those in the range of from 0x80 to 0xFFFF",
        /// 0x5C, 0x2F, 0x3A, 0x3B, 0x2C, 0x2A, 0x3F, 0x22, 0x3C, 0x3E, 0x7C, 0x0080-0xFFFF
        /// </summary>
        private static readonly Regex invalidFileNameSymbolsRegex = new Regex(@"[\x5C\x2F\x3A\x3B\x2C\x2A\x3F\x22\x3C\x3E\x7C\u0080-\uFFFF]+");

        /// <summary>
        /// Printable symbols according to RFC 822 from the Quoted-printable Code Table except /, \, :, *, ?",
        /// ", less than, greater than, |, =, +, [, ] and those in the range of from 0x80 to 0xFFFF",
        /// 0x5C, 0x2F, 0x3A, 0x2A, 0x3F, 0x22, 0x3C, 0x3E, 0x7C, 0x3D, 0x2B, 0x5B, 0x5D, 0x0080-0xFFFF
        /// </summary>
        private static readonly Regex invalidQuotedPrintableSymbolsRegex = new Regex(@"[\x5C\x2F\x3A\x2A\x3F\x22\x3C\x3E\x7C\x3D\x2B\x5B\x5D\u0080-\uFFFF]+");

        /// <summary>
        /// Printable alphanumeric symbols from the Character and Numeral Code Table and hyphen",
        /// 0x41-0x5a, 0x61-0x7a, 0x30-0x39, 0x2d
        /// </summary>
        private static readonly Regex alphanumericHyphenRegex = new Regex(@"^[A-Za-z0-9\x2D]*$");

        /// <summary>
        /// Printable symbols from the Character and Numeral Code Table except blank",
        /// 0x20, 0x0080-0xFFFF
        /// </summary>
        private static readonly Regex blankOrNonAsciiRegex = new Regex(@"[\x20\u0080-\uFFFF]+");

        /// <summary>
        /// Printable Character and Numeral Code Table symbols except comma, backslash, blank",
        /// 0x2C, 0x5C, 0x20, 0x0080-0xFFFF
        /// </summary>
        private static readonly Regex blankCommaBackslashOrNonAsciiRegex = new Regex(@"[\x20\x2C\x5C\u0080-\uFFFF]+");

        /// <summary>
        /// Printable symbols in the range of from 0x80 to 0xFFFF",
        /// 0x0080-0xFFFF
        /// </summary>
        private static readonly Regex nonAsciiRegex = new Regex(@"[\u0080-\uFFFF]+");

        /// <summary>
        /// Printable Character and Numeral Code Table symbols except backslash, blank",
        /// 0x5C, 0x20, 0x0080-0xFFFF
        /// </summary>
        private static readonly Regex blankBackslashOrNonAsciiRegex = new Regex(@"[\x20\x5C\u0080-\uFFFF]+");

        /// <summary>
        /// Printable hexadecimal symbols from the Character and Numeral Code table (Hexadecimal notation)",
        /// 0x41-0x46, 0x61-0x66, 0x30-0x39
        /// </summary>
        private static readonly Regex hexRegex = new Regex(@"^[A-Fa-f0-9]*$");

        /// <summary>
        /// Alphanumeric symbols, hyphen, underscore, dot and colon,
        /// 0x41-0x5a, 0x61-0x7a, 0x30-0x39, 0x2D, 0x5F, 0x2E, 0x3A
        /// </summary>
        private static readonly Regex alphanumericHyphenUnderscoreDotColonRegex = new Regex(@"^[A-Za-z0-9\x2D\x5F\.\x3A]*$");

        /// <summary>
        /// Only backslash, slash and comma,
        /// 0x5C, 0x2F, 0x2C
        /// </summary>
        private static readonly Regex backslashSlashCommaRegex = new Regex(@"[\x5c\x2f\x2c]+");

        /// <summary>
        /// Only backslash, exclamation mark and comma,
        /// 0x5C, 0x21, 0x2C
        /// </summary>
        private static readonly Regex backslashExclamationCommaRegex = new Regex(@"[\x5c\x21\x2c]+");

        /// <summary>
        /// Only backslash and comma,
        /// 0x5C, 0x2C
        /// </summary>
        private static readonly Regex backslashCommaRegex = new Regex(@"[\x5c\x2c]+");

        /// <summary>
        /// Only *, \, ;, ", less than, greater than, comma and ?,
        /// 0x2A, 0x5C, 0x3B, 0x22, 0x3C, 0x3E, 0x2C, 0x3F
        /// </summary>
        private static readonly Regex reservedSymbolsRegex = new Regex(@"[\x2a\x5c\x3b\x22\x3c\x3e\x2c\x3f]+");

        /// <summary>
        /// Alphanumeric symbols, hyphen, dot and colon,
        /// 0x41-0x5a, 0x61-0x7a, 0x30-0x39, 0x2D, 0x2E, 0x3A
        /// </summary>
        private static readonly Regex alphanumericHyphenDotColonRegex = new Regex(@"^[A-Za-z0-9\x2D\.\x3a]*$");

        /// <summary>
        /// Reserved Device Name"
        /// </summary>
        private static readonly Regex deviceNameRegex = new Regex(@"^[a-zA-Z0-9\\-]*$");

        /// <summary>
        /// Text Strings except NULL
        /// </summary>
        private static readonly Regex textWithoutNullRegex = new Regex(@"^[\u0001-\uFFFF]*$");

        /// <summary>
        /// Printable symbols from the Character and Numeral Code Table except *, ? ,
        /// ", less than, greater than, |",
        /// 0x2A, 0x3F, 0x22, 0x3C, 0x3E, 0x7C
        /// </summary>
        private static readonly Regex invalidPathSymbolsAsciiRegex = new Regex(@"[\x2A\x3F\x22\x3C\x3E\x7C]+");

        /// <summary>
        /// Printable symbols from the Character and Numeral Code Table except /, \, :, ;, comma, *, ? ,
        /// ", less than, greater than, |",
        /// 0x2F, 0x5C, 0x3A, 0x3B, 0x2C, 0x2A, 0x3F, 0x22, 0x3C, 0x3E, 0x7C
        /// </summary>
        private static readonly Regex invalidFileNameSymbolsAsciiRegex = new Regex(@"[\x2F\x5C\x3A\x3B\x2C\x2A\x3F\x22\x3C\x3E\x7C]+");

        /// <summary>
        /// Text Strings except NULL and line feed
        /// </summary>
        private static readonly Regex textWithoutNullAndLineFeedRegex = new Regex(@"^[\u0001-\u0009\u000B-\uFFFF]*$");

        /// <summary>
        /// Text Strings except NULL, line feed and 0x3000 - 0x30FF, 0x4E00 - 0x9FAF, 0xFF00 - 0xFFEF of Two-byte characters "
        /// </summary>
        private static readonly Regex textWithoutTwoByteRegex = new Regex(@"^[\u0001-\u0009\u000B-\u2FFF\u3100-\u4DFF\u9FB0-\uFEFF\uFFF0-\uFFFF]*$");

        /// <summary>
        /// Text Strings including 0xD800 - 0xDBFF, 0xDC00 - 0xDFFF  "
        /// </summary>
        private static readonly Regex textWithSurrogatesRegex = new Regex(@"^[\u0001-\u0009\u000B-\uFFFF\uD800-\uDBFF\uDC00-\uDFFF]*$");

        /// <summary>
        /// Text Strings except for U+0000",
        ///	U+0001 ~ U+007F, U+0080 ~ U+07FF
        /// </summary>
        private static readonly Regex twoByteUtf8TextRegex = new Regex(@"^[\u0001-\u007F\u0080-\u07FF]*$");

        /// <summary>
        /// Text Strings except for U+0000",
        /// U+0001 ~ U+FFFF,
        /// </summary>
        private static readonly Regex anyTextRegex = new Regex(@"^[\u0001-\uFFFF]*$");

        /// <summary>
        /// Numeric symbols from the Character and Numeral Code Table or - (hyphen) or
        /// * or # or space",
        /// 0x30-0x39, 0x2D, 0x2A, 0x23, 0x20
        /// </summary>
        private static readonly Regex phoneNumberRegex = new Regex(@"^[0-9\x20\x2A\x23\x2D]*$");

        /// <summary>
        /// Numeric symbols from the Character and Numeral Code Table or
        /// space or +",
        /// 0x30-0x39, 0x2B, 0x20"
        /// </summary>
        private static readonly Regex numericSpacePlusRegex = new Regex(@"^[0-9\x20\x2B]*$");

        /// <summary>
        /// Numeric symbols from the Character and Numeral Code Table",
        /// 0x30-0x39
        /// </summary>
        private static readonly Regex digitsRegex = new Regex(@"^[0-9]*$");
        #endregion

        #region Dictionaries
     
        /// <summary>
        /// Dictionary to find correct error message by parameter
        /// </summary>
        private static Dictionary<SubmitCategory, string> charsetNames = new Dictionary<SubmitCategory, string>()
        {
            { SubmitCategory.VariantA, "charset_A1" },
            { SubmitCategory.VariantAAlternate, "charset_A2" },
            { SubmitCategory.VariantB, "charset_A3" },
            { SubmitCategory.VariantBAlternate, "charset_A4" },
            { SubmitCategory.VariantC, "charset_A5" },
            { SubmitCategory.VariantCAlternate, "charset_A6" },
            { SubmitCategory.VariantD, "charset_A7" },
            { SubmitCategory.VariantDAlternate, "charset_A8" },
            { SubmitCategory.VariantE, "charset_A9" },
            { SubmitCategory.VariantEAlternate, "charset_A10" },
            { SubmitCategory.VariantF, "charset_A11" },
            { SubmitCategory.VariantFAlternate, "charset_A12" },
            { SubmitCategory.VariantG, "charset_A14" },
            { SubmitCategory.VariantGAlternate, "charset_A15" },
            { SubmitCategory.VariantH, "charset_A16" },
            { SubmitCategory.VariantHAlternate, "charset_A17" },
            { SubmitCategory.VariantI, "charset_A18" },
            { SubmitCategory.VariantIAlternate, "charset_A19" },
            { SubmitCategory.VariantJ, "charset_A20" },
            { SubmitCategory.VariantJAlternate, "charset_A21" },
            { SubmitCategory.VariantK, "charset_A22" },
            { SubmitCategory.VariantKAlternate, "charset_A23" },
            { SubmitCategory.VariantL, "charset_A24" },
            { SubmitCategory.VariantLAlternate, "charset_U1" },
            { SubmitCategory.VariantMAlternate, "charset_U5" },
            { SubmitCategory.VariantN, "charset_A7" },
            { SubmitCategory.VariantNAlternate, "charset_A7" },
            { SubmitCategory.VariantO, "charset_A7" },
            { SubmitCategory.VariantOAlternate, "charset_U7" },
            { SubmitCategory.VariantP, "charset_U8" },
            { SubmitCategory.VariantPAlternate, "charset_U9" },
            { SubmitCategory.VariantQ, "charset_N1" },
            { SubmitCategory.VariantQAlternate, "charset_N2" },
            { SubmitCategory.VariantR, "charset_N3" },
        };
        #endregion

        #region Gets

        /// <summary>
        /// Gets charset error message for particular data type
        /// </summary>
        /// <param name="category">Parameter to get error message by</param>
        /// <returns>Charset error message</returns>
        public static string GetCharsetName(SubmitCategory category)
        {
            // Throws KeyNotFoundException for a category with no entry in charsetNames, so every
            // category that ValidateCharset can reject needs a key here.
            return charsetNames[category];
        }

        #endregion

        #region Check data

        /// <summary>
        /// Perform validation for received data.
        /// Returns empty string if the value is valid, otherwise the charset error message
        /// </summary>
        /// <param name="category">Parameter to get error message by</param>
        /// <param name="value">Data to check</param>
        /// <returns>Error message</returns>
        public static string ValidateCharset(SubmitCategory category, string value)
        {
            // Empty string means the value passed. Every branch returns either this or a key from
            // charsetNames, so callers can test for an empty result.
            string message = string.Empty;
            // Each case uses one of two styles. Anchored "^[...]*$" patterns must match the whole
            // value, so any character outside the set fails. Unanchored "[...]+" patterns are
            // searched for anywhere, so a single forbidden character fails. Because of the "*", an
            // empty value passes every anchored allow-list. Regex.Match throws
            // ArgumentNullException for a null value.
            switch (category)
            {
                case SubmitCategory.VariantA:
                    if (printableAsciiRegex.Match(value).Success)
                    {
                        return message;
                    }
                    message = charsetNames[SubmitCategory.VariantA];
                    return message;

                case SubmitCategory.VariantAAlternate:
                    if (numericRegex.Match(value).Success)
                    {
                        return message;
                    }
                    message = charsetNames[SubmitCategory.VariantAAlternate];
                    return message;

                case SubmitCategory.VariantB:
                    if (upperAlphanumericRegex.Match(value).Success)
                    {
                        return message;
                    }
                    message = charsetNames[SubmitCategory.VariantB];
                    return message;

                case SubmitCategory.VariantBAlternate:
                    if (upperHexRegex.Match(value).Success)
                    {
                        return message;
                    }
                    message = charsetNames[SubmitCategory.VariantBAlternate];
                    return message;

                // Negated search: the value fails as soon as it contains one path-forbidden
                // character or anything from U+0080 up. For example, "a*b" fails because of the
                // asterisk.
                case SubmitCategory.VariantC:
                    if (!invalidPathSymbolsRegex.Match(value).Success)
                    {
                        return message;
                    }
                    message = charsetNames[SubmitCategory.VariantC];
                    return message;

                case SubmitCategory.VariantCAlternate:
                    if (dialNumberRegex.Match(value).Success)
                    {
                        return message;
                    }
                    message = charsetNames[SubmitCategory.VariantCAlternate];
                    return message;

                // Same negated search, with a wider set that also rejects slash, backslash, colon,
                // semicolon and comma.
                case SubmitCategory.VariantE:
                    if (!invalidFileNameSymbolsRegex.Match(value).Success)
                    {
                        return message;
                    }
                    message = charsetNames[SubmitCategory.VariantE];
                    return message;

                case SubmitCategory.VariantEAlternate:
                    if (!invalidQuotedPrintableSymbolsRegex.Match(value).Success)
                    {
                        return message;
                    }
                    message = charsetNames[SubmitCategory.VariantEAlternate];
                    return message;

                case SubmitCategory.VariantF:
                    if (alphanumericHyphenRegex.Match(value).Success)
                    {
                        return message;
                    }
                    message = charsetNames[SubmitCategory.VariantF];
                    return message;

                // Fails if the value has any space or any non-ASCII character. Control characters
                // below 0x20 are not searched for, so they pass.
                case SubmitCategory.VariantFAlternate:
                    if (!blankOrNonAsciiRegex.Match(value).Success)
                    {
                        return message;
                    }
                    message = charsetNames[SubmitCategory.VariantFAlternate];
                    return message;

                case SubmitCategory.VariantG:
                    if (!blankCommaBackslashOrNonAsciiRegex.Match(value).Success)
                    {
                        return message;
                    }
                    message = charsetNames[SubmitCategory.VariantG];
                    return message;

                // Only non-ASCII characters are rejected here. Spaces and every ASCII symbol pass.
                case SubmitCategory.VariantGAlternate:
                    if (!nonAsciiRegex.Match(value).Success)
                    {
                        return message;
                    }
                    message = charsetNames[SubmitCategory.VariantGAlternate];
                    return message;

                case SubmitCategory.VariantH:
                    if (!blankBackslashOrNonAsciiRegex.Match(value).Success)
                    {
                        return message;
                    }
                    message = charsetNames[SubmitCategory.VariantH];
                    return message;

                case SubmitCategory.VariantHAlternate:
                    if (alphanumericHyphenUnderscoreDotColonRegex.Match(value).Success)
                    {
                        return message;
                    }
                    message = charsetNames[SubmitCategory.VariantHAlternate];
                    return message;

                // The pattern is searched for anywhere, so this fails as soon as the value contains
                // a backslash, slash or comma. For example, "ab" passes but "a\b" fails.
                case SubmitCategory.VariantI:
                    if (!backslashSlashCommaRegex.Match(value).Success)
                    {
                        return message;
                    }
                    message = charsetNames[SubmitCategory.VariantI];
                    return message;

                // Searched for anywhere like the case above, so any value containing a backslash,
                // exclamation mark or comma is rejected.
                case SubmitCategory.VariantIAlternate:
                    if (!backslashExclamationCommaRegex.Match(value).Success)
                    {
                        return message;
                    }
                    message = charsetNames[SubmitCategory.VariantIAlternate];
                    return message;

                // Rejects any value that contains a backslash or a comma.
                case SubmitCategory.VariantJ:
                    if (!backslashCommaRegex.Match(value).Success)
                    {
                        return message;
                    }
                    message = charsetNames[SubmitCategory.VariantJ];
                    return message;

                // Rejects any value that contains one of the listed reserved symbols. Letters
                // alongside them do not let it pass.
                case SubmitCategory.VariantJAlternate:
                    if (!reservedSymbolsRegex.Match(value).Success)
                    {
                        return message;
                    }
                    message = charsetNames[SubmitCategory.VariantJAlternate];
                    return message;

                case SubmitCategory.VariantK:
                    if (hexRegex.Match(value).Success)
                    {
                        return message;
                    }
                    message = charsetNames[SubmitCategory.VariantK];
                    return message;

                // VariantKAlternate and VariantL share one pattern but return different keys, so
                // the caller can still tell the two fields apart.
                case SubmitCategory.VariantKAlternate:
                    if (alphanumericHyphenDotColonRegex.Match(value).Success)
                    {
                        return message;
                    }
                    message = charsetNames[SubmitCategory.VariantKAlternate];
                    return message;

                case SubmitCategory.VariantL:
                    if (alphanumericHyphenDotColonRegex.Match(value).Success)
                    {
                        return message;
                    }
                    message = charsetNames[SubmitCategory.VariantL];
                    return message;

                case SubmitCategory.VariantLAlternate:
                    if (textWithoutNullRegex.Match(value).Success)
                    {
                        return message;
                    }
                    message = charsetNames[SubmitCategory.VariantLAlternate];
                    return message;

                // ASCII-only path check: non-ASCII characters are allowed, unlike in the VariantC
                // case.
                case SubmitCategory.VariantMAlternate:
                    if (!invalidPathSymbolsAsciiRegex.Match(value).Success)
                    {
                        return message;
                    }
                    message = charsetNames[SubmitCategory.VariantMAlternate];
                    return message;

                // U+000A (line feed) and U+0000 are the only rejected characters. Carriage return
                // (U+000D) still passes.
                case SubmitCategory.VariantN:
                    if (textWithoutNullAndLineFeedRegex.Match(value).Success)
                    {
                        return message;
                    }
                    message = charsetNames[SubmitCategory.VariantN];
                    return message;

                // Also excludes the CJK blocks U+3000-U+30FF and U+4E00-U+9FAF and the full-width
                // block U+FF00-U+FFEF. For example, a value containing U+3042 fails.
                case SubmitCategory.VariantNAlternate:
                    if (textWithoutTwoByteRegex.Match(value).Success)
                    {
                        return message;
                    }
                    message = charsetNames[SubmitCategory.VariantNAlternate];
                    return message;

                // Limited to code points U+0001-U+07FF, which are the characters that fit in at
                // most two UTF-8 bytes.
                case SubmitCategory.VariantO:
                    if (twoByteUtf8TextRegex.Match(value).Success)
                    {
                        return message;
                    }
                    message = charsetNames[SubmitCategory.VariantO];
                    return message;

                // ASCII-only file name check: non-ASCII characters are allowed, unlike in the
                // VariantE case.
                case SubmitCategory.VariantOAlternate:
                    if (!invalidFileNameSymbolsAsciiRegex.Match(value).Success)
                    {
                        return message;
                    }
                    message = charsetNames[SubmitCategory.VariantOAlternate];
                    return message;

                // VariantP and VariantPAlternate accept the same set, anything except U+0000, but
                // report different keys.
                case SubmitCategory.VariantP:
                    if (anyTextRegex.Match(value).Success)
                    {
                        return message;
                    }
                    message = charsetNames[SubmitCategory.VariantP];
                    return message;
                
                case SubmitCategory.VariantPAlternate:
                    if (anyTextRegex.Match(value).Success)
                    {
                        return message;
                    }
                    message = charsetNames[SubmitCategory.VariantPAlternate];
                    return message;

                case SubmitCategory.VariantQ:
                    if (phoneNumberRegex.Match(value).Success)
                    {
                        return message;
                    }
                    message = charsetNames[SubmitCategory.VariantQ];
                    return message;

                case SubmitCategory.VariantQAlternate:
                    if (numericSpacePlusRegex.Match(value).Success)
                    {
                        return message;
                    }
                    message = charsetNames[SubmitCategory.VariantQAlternate];
                    return message;

                case SubmitCategory.VariantR:
                    if (digitsRegex.Match(value).Success)
                    {
                        return message;
                    }
                    message = charsetNames[SubmitCategory.VariantR];
                    return message;

                // These categories always pass without any check, even though charsetNames holds
                // keys for them.
                case SubmitCategory.VariantD:
                case SubmitCategory.VariantDAlternate:
                    return message;

                // Categories not listed above are logged and then thrown as
                // ArgumentOutOfRangeException. This includes categories that only appear in
                // charsetNames, so adding a key there alone does not enable validation.
                default:
                    OBROVIK.Utility.Ioc.IoC.Instance().Get<ILogger<CharsetValidator>>().LogError("IsMatchPattern validation for pattern {0} is not implemented", category);
                    throw new System.ArgumentOutOfRangeException(nameof(category), category, "Validation for this pattern is not supported");
            }
        }
        #endregion
    }
}
