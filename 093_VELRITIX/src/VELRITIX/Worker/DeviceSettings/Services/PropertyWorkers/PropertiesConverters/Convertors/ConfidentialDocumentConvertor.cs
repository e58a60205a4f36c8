/*
 * Translates configuration values into confidentiality phrases in a chosen language, using two
 * families of static read-only tables. The string-keyed tables map labels such as "Keyword 10" to
 * localized text; ConvertDynamicStringValues uses them to rewrite a list of labels in place. The
 * int-keyed tables map numeric property ids to the same texts;
 * GetKeywordForDetectionSensitivitySettings uses them to return a single phrase. Both methods
 * choose a language table from the language's ToString() text. Both look a key up first in the
 * English table and only then in the language table. Calls don't depend on each other: no table is
 * written after initialization.
 */
namespace VELRITIX.Worker.DeviceSettings.Services.PropertyWorkers.PropertiesConverters.Convertors;

/// <summary>
/// Holds no instance state. Both public methods only read the static tables below, so calls can
/// come in any order and need no setup.
/// </summary>
internal static class ConfidentialDocumentConvertor
{
    /// <summary>
    /// English table, and the fallback for every string lookup. It covers "Keyword 1" to "Keyword
    /// 5" and "Character 1" to "Character 5". The Character labels map to themselves, so converting
    /// them leaves the text unchanged. ConvertDynamicStringValues checks this table before any
    /// language table, so these ten labels give the same result whatever language is chosen.
    /// </summary>
    private static readonly Dictionary<string, string> ConstantStrings = new()
    {
        { "Keyword 1", "CLASSIFIED" },
        { "Keyword 2", "CONFIDENTIAL" },
        { "Keyword 3", "DO NOT COPY" },
        { "Keyword 4", "TOP SECRET" },
        { "Keyword 5", "NO COPYING" },
        { "Character 1", "Character 1" },
        { "Character 2", "Character 2" },
        { "Character 3", "Character 3" },
        { "Character 4", "Character 4" },
        { "Character 5", "Character 5" }
    };

    /// <summary>
    /// Each per-language string table starts at "Keyword 9". The labels between the English range
    /// and 9 are in none of these tables, so they pass through conversion untouched. Tables range
    /// from three entries (Danish, Welsh and others) to eight (Japanese, French, Italian,
    /// Vietnamese, Thai, Traditional Chinese). A label that translates in one language may
    /// therefore stay as it is in another.
    /// </summary>
    private static readonly Dictionary<string, string> JapaneseStrings = new()
    {
        { "Keyword 9", "コピー厳禁" },
        { "Keyword 10", "極秘" },
        { "Keyword 11", "機密" },
        { "Keyword 12", "社外秘" },
        { "Keyword 13", "複写禁止" },
        { "Keyword 14", "秘" },
        { "Keyword 15", "部外秘" },
        { "Keyword 16", "複製を禁ず" }
    };

    /// <summary>
    /// Six German phrases, "Keyword 9" to "Keyword 14". "Keyword 15" and "Keyword 16" stay as they
    /// are when German is selected.
    /// </summary>
    private static readonly Dictionary<string, string> GermanStrings = new()
    {
        { "Keyword 9", "NICHT KOPIEREN" },
        { "Keyword 10", "STRENG VERTRAULICH" },
        { "Keyword 11", "VERTRAULICH" },
        { "Keyword 12", "NUR ZUR INTERNEN VERWENDUNG" },
        { "Keyword 13", "GEHEIM" },
        { "Keyword 14", "NICHT VERSENDEN" }
    };

    private static readonly Dictionary<string, string> FrenchStrings = new()
    {
        { "Keyword 9", "DOCUMENT INTERNE" },
        { "Keyword 10", "HAUTEMENT CONFIDENTIEL" },
        { "Keyword 11", "NE PAS DIFFUSER" },
        { "Keyword 12", "NE PAS DISTRIBUER" },
        { "Keyword 13", "NE PAS DUPLIQUER" },
        { "Keyword 14", "CONFIDENTIEL" },
        { "Keyword 15", "DONNÉES INTERNES" },
        { "Keyword 16", "NE PAS COPIER" }
    };

    private static readonly Dictionary<string, string> ItalianStrings = new()
    {
        { "Keyword 9", "USO INTERNO" },
        { "Keyword 10", "VIETATA LA COPIA" },
        { "Keyword 11", "RISERVATO" },
        { "Keyword 12", "CONFIDENZIALE" },
        { "Keyword 13", "RIPRODUZIONE VIETATA" },
        { "Keyword 14", "PROIBITO" },
        { "Keyword 15", "PRIVATO" },
        { "Keyword 16", "SOLO PER AUTORIZZATI" }
    };

    private static readonly Dictionary<string, string> SpanishStrings = new()
    {
        { "Keyword 9", "CONFIDENCIAL" },
        { "Keyword 10", "NO COPIAR" },
        { "Keyword 11", "ULTRASECRETO" },
        { "Keyword 12", "PRIVADO" },
        { "Keyword 13", "SECRETO" }
    };

    private static readonly Dictionary<string, string> DutchStrings = new()
    {
        { "Keyword 9", "NIET KOPIËREN" },
        { "Keyword 10", "VERTROUWELIJK" },
        { "Keyword 11", "ZEER GEHEIM" },
        { "Keyword 12", "CONFIDENTIEEL" },
        { "Keyword 13", "PERSOONLIJK" }
    };

    private static readonly Dictionary<string, string> RussianStrings = new()
    {
        { "Keyword 9", "КОПИРОВАТЬ НЕ РАЗРЕШАЕТСЯ" },
        { "Keyword 10", "СЕКРЕТНО" },
        { "Keyword 11", "СОВ. СЕКРЕТНО" },
        { "Keyword 12", "СОВЕРШЕННО СЕКРЕТНО" },
        { "Keyword 13", "КОНФИДЕНЦИАЛЬНО" },
        { "Keyword 14", "КОНФИДЕНЦИАЛЬНЫЙ ДОКУМЕНТ" }
    };

    private static readonly Dictionary<string, string> DanishStrings = new()
    {
        { "Keyword 9", "FORTROLIGT" },
        { "Keyword 10", "KOPIÉR IKKE" },
        { "Keyword 11", "TOPHEMMELIGT" }
    };

    private static readonly Dictionary<string, string> SwedishStrings = new()
    {
        { "Keyword 9", "FÅR EJ KOPIERAS" },
        { "Keyword 10", "HEMLIGT" },
        { "Keyword 11", "KONFIDENTIELLT" },
        { "Keyword 12", "KONFIDENTIELL" }
    };

    private static readonly Dictionary<string, string> FinnishStrings = new()
    {
        { "Keyword 9", "ÄLÄ KOPIOI" }, { "Keyword 10", "ERITTÄIN SALAINEN" },
        { "Keyword 11", "LUOTTAMUKSELLINEN" }
    };

    /// <summary>
    /// Holds the same three entries as PortugueseBrazilStrings, but as a separate table chosen by
    /// the exact name "Portuguese(Portugal)". Editing one of the two does not change the other.
    /// </summary>
    private static readonly Dictionary<string, string> PortuguesePortugalStrings = new()
    {
        { "Keyword 9", "CONFIDENCIAL" },
        { "Keyword 10", "NÃO COPIAR" },
        { "Keyword 11", "ULTRA-SECRETO" }
    };

    /// <summary>
    /// Chosen by "Portuguese(Brazil)" with no space before the parenthesis. The content must be
    /// kept in step with PortuguesePortugalStrings by hand if both are meant to match.
    /// </summary>
    private static readonly Dictionary<string, string> PortugueseBrazilStrings = new()
    {
        { "Keyword 9", "CONFIDENCIAL" },
        { "Keyword 10", "NÃO COPIAR" },
        { "Keyword 11", "ULTRA-SECRETO" }
    };

    private static readonly Dictionary<string, string> NorwegianStrings = new()
    {
        { "Keyword 9", "KONFIDENSIELT" },
        { "Keyword 10", "MÅ IKKE KOPIERES" },
        { "Keyword 11", "STRENGT HEMMELIG" },
        { "Keyword 12", "KAN IKKE KOPIES" },
        { "Keyword 13", "HEMMELIG" },
        { "Keyword 14", "KONFIDENSIELL" }
    };

    private static readonly Dictionary<string, string> PolishStrings = new()
    {
        { "Keyword 9", "NIE KOPIOWAĆ" },
        { "Keyword 10", "POUFNE" },
        { "Keyword 11", "TAJNE" }
    };

    private static readonly Dictionary<string, string> CzechStrings = new()
    {
        { "Keyword 9", "DŮVĔRNÉ" },
        { "Keyword 10", "NEKOPÍROVAT" },
        { "Keyword 11", "PŘÍSNĔ TAJNÉ" }
    };

    private static readonly Dictionary<string, string> TurkishStrings = new()
    {
        { "Keyword 9", "ÇOK GİZLİ" },
        { "Keyword 10", "GİZLİ" },
        { "Keyword 11", "HİZMETE ÖZEL" },
        { "Keyword 12", "KİŞİYE ÖZEL" },
        { "Keyword 13", "ÖZEL" }
    };

    private static readonly Dictionary<string, string> HebrewStrings = new()
    {
        { "Keyword 9", "לא להעתקה" },
        { "Keyword 10", "סודי" },
        { "Keyword 11", "סודי ביותר" }
    };

    /// <summary>
    /// "Keyword 11" and "Keyword 12" hold the same word, once in upper case and once in mixed case.
    /// Lookups compare keys only, never values, so the two stay distinct results.
    /// </summary>
    private static readonly Dictionary<string, string> GreekStrings = new()
    {
        { "Keyword 9", "ΑΚΡΩΣ ΑΠΟΡΡΗΤΟ" },
        { "Keyword 10", "ΑΠΑΓΟΡΕΥΕΤΑΙ Η ΑΝΑΠΑΡΑΓΩΓΗ" },
        { "Keyword 11", "ΕΜΠΙΣΤΕΥΤΙΚΟ" }, { "Keyword 12", "Εμπιστευτικό" }
    };

    private static readonly Dictionary<string, string> ArabicStrings = new()
    {
        { "Keyword 9", "النسخ ممنوع" },
        { "Keyword 10", "سري" },
        { "Keyword 11", "سري للغاية" }
    };

    private static readonly Dictionary<string, string> HungarianStrings = new()
    {
        { "Keyword 9", "BIZALMAS" },
        { "Keyword 10", "NEM MÁSOLHATÓ" },
        { "Keyword 11", "SZIGORÚAN TITKOS" }
    };

    private static readonly Dictionary<string, string> RomanianStrings = new()
    {
        { "Keyword 9", "A NU SE COPIA" },
        { "Keyword 10", "CONFIDENȚIAL" },
        { "Keyword 11", "STRICT SECRET" }
    };

    private static readonly Dictionary<string, string> LithuanianStrings = new()
    {
        { "Keyword 9", "NEKOPIJUOTI" },
        { "Keyword 10", "SLAPTAI" },
        { "Keyword 11", "VISIŠKAI SLAPTAI" },
        { "Keyword 12", "SLAPTA" }
    };

    private static readonly Dictionary<string, string> CatalanStrings = new()
    {
        { "Keyword 9", "CONFIDENCIAL" },
        { "Keyword 10", "CONFIDENCIALITAT MÀXIMA" },
        { "Keyword 11", "NO EN FEU CÒPIA" },
        { "Keyword 12", "MÀXIMA CONFIDENCIALITAT" },
        { "Keyword 13", "SECRET" }
    };

    private static readonly Dictionary<string, string> VietnameseStrings = new()
    {
        { "Keyword 9", "BÍ MẬT" },
        { "Keyword 10", "KHÔNG ĐƯỢC SAO CHÉP" },
        { "Keyword 11", "TUYỆT MẬT"},
        { "Keyword 12", "BẢO MẬT" },
        { "Keyword 13", "MẬT" },
        { "Keyword 14", "KHÔNG SAO CHÉP" },
        { "Keyword 15", "NGHIÊM CẤM SAO CHỤP" },
        { "Keyword 16", "CẤM SAO CHỤP" }
    };

    private static readonly Dictionary<string, string> ThaiStrings = new()
    {
        { "Keyword 9", "ห้ามทำสำเนาซ้ำ" },
        { "Keyword 10", "เอกสารลับ" },
        { "Keyword 11", "ห้ามเผยแพร่" },
        { "Keyword 12", "เอกสารภายในเท่านั้น" },
        { "Keyword 13", "ห้ามดัดแปลง" },
        { "Keyword 14", "ลิขสิทธิ์" },
        { "Keyword 15", "แบบร่าง" },
        { "Keyword 16", "ต้นฉบับ" }
    };

    private static readonly Dictionary<string, string> SimplifiedChineseStrings = new()
    {
        { "Keyword 9", "保密" },
        { "Keyword 10", "绝对机密" },
        { "Keyword 11", "请勿拷贝"},
        { "Keyword 12", "机密" },
        { "Keyword 13", "禁止复制" }
    };

    private static readonly Dictionary<string, string> TraditionalChineseStrings = new()
    {
        { "Keyword 9", "機密" },
        { "Keyword 10", "禁止複印" },
        { "Keyword 11", "禁止複製" },
        { "Keyword 12", "禁止攜出" },
        { "Keyword 13", "公司機密" },
        { "Keyword 14", "部門機密" },
        { "Keyword 15", "密件" },
        { "Keyword 16", "極機密" }
    };

    private static readonly Dictionary<string, string> KoreanStrings = new()
    {
        { "Keyword 9", "극비" },
        { "Keyword 10", "대외비" },
        { "Keyword 11", "복사 금지" },
        { "Keyword 12", "유출 금지" },
        { "Keyword 13", "보안 문서" },
        { "Keyword 14", "비밀 문서" },
        { "Keyword 15", "출력 금지" }
    };

    private static readonly Dictionary<string, string> CroatianStrings = new()
    {
        { "Keyword 9", "NE KOPIRATI" },
        { "Keyword 10", "POVJERLJIVO" },
        { "Keyword 11", "STROGO POVJERLJIVO" }
    };

    private static readonly Dictionary<string, string> SloveneStrings = new()
    {
        { "Keyword 9", "NE KOPIRAJ" },
        { "Keyword 10", "STROGO ZAUPNO" },
        { "Keyword 11", "ZAUPNO" }
    };

    private static readonly Dictionary<string, string> SlovakStrings = new()
    {
        { "Keyword 9", "DÔVERNÉ" }, { "Keyword 10", "NEKOPÍROVAŤ" },
        { "Keyword 11", "PRÍSNE TAJNÉ" }
    };

    private static readonly Dictionary<string, string> BulgarianStrings = new()
    {
        { "Keyword 9", "КОПИРАНЕТО ЗАБРАНЕНО" },
        { "Keyword 10", "ПОВЕРИТЕЛНО" },
        { "Keyword 11", "СТРОГО СЕКРЕТНО" }
    };

    private static readonly Dictionary<string, string> LatvianStrings = new()
    {
        { "Keyword 9", "KONFIDENCIĀLI" },
        { "Keyword 10", "NEKOPĒT" },
        { "Keyword 11", "SLEPENI" }
    };

    private static readonly Dictionary<string, string> EstonianStrings = new()
    {
        { "Keyword 9", "KONFIDENTSIAALNE" },
        { "Keyword 10", "KOPEERIMINE KEELATUD" },
        { "Keyword 11", "SALAJANE" }
    };

    private static readonly Dictionary<string, string> WelshStrings = new()
    {
        { "Keyword 9", "CYFRINACHOL" },
        { "Keyword 10", "DIM COPÏO" },
        { "Keyword 11", "TRA CHYFRINACHOL" }
    };


    /// <summary>
    /// English table, and the fallback for every id lookup. Ids 60529 to 60533 carry the same texts
    /// as "Keyword 1" to "Keyword 5" in ConstantStrings. Ids 60545 to 60549 map to "Registered
    /// image" texts rather than to the Character labels. GetKeywordForDetectionSensitivitySettings
    /// checks this table first, so these ten ids return English text for every language.
    /// </summary>
    private static readonly Dictionary<int, string> ConstantKeywords = new()
    {
        { 60529, "CLASSIFIED" },
        { 60530, "CONFIDENTIAL" },
        { 60531, "DO NOT COPY" },
        { 60532, "TOP SECRET" },
        { 60533, "NO COPYING" },
        { 60545, "Registered image 1" },
        {
            60546, "Registered image 2"
        },
        {
            60547, "Registered image 3"
        },
        {
            60548, "Registered image 4"
        },
        {
            60549, "Registered image 5"
        }
    };
    /// <summary>
    /// Each per-language id table starts at 60537 and mirrors the matching string table: id 60528 +
    /// N holds the text of "Keyword N". For example, JapaneseKeywords[60538] and
    /// JapaneseStrings["Keyword 10"] are both 極秘. A phrase changed in one family needs the same
    /// change in the other, or the two methods give different text for the same setting.
    /// </summary>
    private static readonly Dictionary<int, string> JapaneseKeywords = new()
    {
        {
            60537, "コピー厳禁"
        },
        {
            60538, "極秘"
        },
        {
            60539, "機密"
        },
        {
            60540, "社外秘"
        },
        {
            60541, "複写禁止"
        },
        {
            60542, "秘"
        },
        {
            60543, "部外秘"
        },
        {
            60544, "複製を禁ず"
        }
    };
    /// <summary>
    /// Ids 60537 to 60542 only. For 60543 and 60544 under German,
    /// GetKeywordForDetectionSensitivitySettings returns an empty string.
    /// </summary>
    private static readonly Dictionary<int, string> GermanKeywords = new()
    {
        {
            60537, "NICHT KOPIEREN"
        },
        {
            60538, "STRENG VERTRAULICH"
        },
        {
            60539, "VERTRAULICH"
        },
        {
            60540, "NUR ZUR INTERNEN VERWENDUNG"
        },
        {
            60541, "GEHEIM"
        },
        {
            60542, "NICHT VERSENDEN"
        }
    };
    private static readonly Dictionary<int, string> FrenchKeywords = new()
    {
        {
            60537, "DOCUMENT INTERNE"
        },
        {
            60538, "HAUTEMENT CONFIDENTIEL"
        },
        {
            60539, "NE PAS DIFFUSER"
        },
        {
            60540, "NE PAS DISTRIBUER"
        },
        {
            60541, "NE PAS DUPLIQUER"
        },
        {
            60542, "CONFIDENTIEL"
        },
        {
            60543, "DONNÉES INTERNES"
        },
        {
            60544, "NE PAS COPIER"
        }
    };
    private static readonly Dictionary<int, string> ItalianKeywords = new()
    {
        {
            60537, "USO INTERNO"
        },
        {
            60538, "VIETATA LA COPIA"
        },
        {
            60539, "RISERVATO"
        },
        {
            60540, "CONFIDENZIALE"
        },
        {
            60541, "RIPRODUZIONE VIETATA"
        },
        {
            60542, "PROIBITO"
        },
        {
            60543, "PRIVATO"
        },
        {
            60544, "SOLO PER AUTORIZZATI"
        }
    };
    private static readonly Dictionary<int, string> SpanishKeywords = new()
    {
        {
            60537, "CONFIDENCIAL"
        },
        {
            60538, "NO COPIAR"
        },
        {
            60539, "ULTRASECRETO"
        },
        {
            60540, "PRIVADO"
        },
        {
            60541, "SECRETO"
        }
    };
    private static readonly Dictionary<int, string> DutchKeywords = new()
    {
        {
            60537, "NIET KOPIËREN"
        },
        {
            60538, "VERTROUWELIJK"
        },
        {
            60539, "ZEER GEHEIM"
        },
        {
            60540, "CONFIDENTIEEL"
        },
        {
            60541, "PERSOONLIJK"
        }
    };
    private static readonly Dictionary<int, string> RussianKeywords = new()
    {
        {
            60537, "КОПИРОВАТЬ НЕ РАЗРЕШАЕТСЯ"
        },
        {
            60538, "СЕКРЕТНО"
        },
        {
            60539, "СОВ. СЕКРЕТНО"
        },
        {
            60540, "СОВЕРШЕННО СЕКРЕТНО"
        },
        {
            60541, "КОНФИДЕНЦИАЛЬНО"
        },
        {
            60542, "КОНФИДЕНЦИАЛЬНЫЙ ДОКУМЕНТ"
        }
    };
    private static readonly Dictionary<int, string> DanishKeywords = new()
    {
        {
            60537, "FORTROLIGT"
        },
        {
            60538, "KOPIÉR IKKE"
        },
        {
            60539, "TOPHEMMELIGT"
        }
    };
    private static readonly Dictionary<int, string> SwedishKeywords = new()
    {
        {
            60537, "FÅR EJ KOPIERAS"
        },
        {
            60538, "HEMLIGT"
        },
        {
            60539, "KONFIDENTIELLT"
        },
        {
            60540, "KONFIDENTIELL"
        }
    };
    private static readonly Dictionary<int, string> FinnishKeywords = new()
    {
        {
            60537, "ÄLÄ KOPIOI"
        },
        {
            60538, "ERITTÄIN SALAINEN"
        },
        {
            60539, "LUOTTAMUKSELLINEN"
        }
    };
    private static readonly Dictionary<int, string> PortuguesePortugalKeywords = new()
    {
        {
            60537, "CONFIDENCIAL"
        },
        {
            60538, "NÃO COPIAR"
        },
        {
            60539, "ULTRA-SECRETO"
        }
    };
    /// <summary>
    /// Same content as PortuguesePortugalKeywords, kept as its own table so the two languages can
    /// diverge.
    /// </summary>
    private static readonly Dictionary<int, string> PortugueseBrazilKeywords = new()
    {
        {
            60537, "CONFIDENCIAL"
        },
        {
            60538, "NÃO COPIAR"
        },
        {
            60539, "ULTRA-SECRETO"
        }
    };
    private static readonly Dictionary<int, string> NorwegianKeywords = new()
    {
        {
            60537, "KONFIDENSIELT"
        },
        {
            60538, "MÅ IKKE KOPIERES"
        },
        {
            60539, "STRENGT HEMMELIG"
        },
        {
            60540, "KAN IKKE KOPIES"
        },
        {
            60541, "HEMMELIG"
        },
        {
            60542, "KONFIDENSIELL"
        }
    };
    private static readonly Dictionary<int, string> PolishKeywords = new()
    {
        {
            60537, "NIE KOPIOWAĆ"
        },
        {
            60538, "POUFNE"
        },
        {
            60539, "TAJNE"
        }
    };
    private static readonly Dictionary<int, string> CzechKeywords = new()
    {
        {
            60537, "DŮVĔRNÉ"
        },
        {
            60538, "NEKOPÍROVAT"
        },
        {
            60539, "PŘÍSNĔ TAJNÉ"
        }
    };
    private static readonly Dictionary<int, string> TurkishKeywords = new()
    {
        {
            60537, "ÇOK GİZLİ"
        },
        {
            60538, "GİZLİ"
        },
        {
            60539, "HİZMETE ÖZEL"
        },
        {
            60540, "KİŞİYE ÖZEL"
        },
        {
            60541, "ÖZEL"
        }
    };
    private static readonly Dictionary<int, string> HebrewKeywords = new()
    {
        {
            60537, "לא להעתקה"
        },
        {
            60538, "סודי"
        },
        {
            60539, "סודי ביותר"
        }
    };
    private static readonly Dictionary<int, string> GreekKeywords = new()
    {
        {
            60537, "ΑΚΡΩΣ ΑΠΟΡΡΗΤΟ"
        },
        {
            60538, "ΑΠΑΓΟΡΕΥΕΤΑΙ Η ΑΝΑΠΑΡΑΓΩΓΗ"
        },
        {
            60539, "ΕΜΠΙΣΤΕΥΤΙΚΟ"
        },
        {
            60540, "Εμπιστευτικό"
        }
    };
    private static readonly Dictionary<int, string> ArabicKeywords = new()
    {
        {
            60537, "النسخ ممنوع"
        },
        {
            60538, "سري"
        },
        {
            60539, "سري للغاية"
        }
    };
    private static readonly Dictionary<int, string> HungarianKeywords = new()
    {
        {
            60537, "BIZALMAS"
        },
        {
            60538, "NEM MÁSOLHATÓ"
        },
        {
            60539, "SZIGORÚAN TITKOS"
        }
    };
    private static readonly Dictionary<int, string> RomanianKeywords = new()
    {
        {
            60537, "A NU SE COPIA"
        },
        {
            60538, "CONFIDENȚIAL"
        },
        {
            60539, "STRICT SECRET"
        }
    };
    private static readonly Dictionary<int, string> LithuanianKeywords = new()
    {
        {
            60537, "NEKOPIJUOTI"
        },
        {
            60538, "SLAPTAI"
        },
        {
            60539, "VISIŠKAI SLAPTAI"
        },
        {
            60540, "SLAPTA"
        }
    };
    private static readonly Dictionary<int, string> CatalanKeywords = new()
    {
        {
            60537, "CONFIDENCIAL"
        },
        {
            60538, "CONFIDENCIALITAT MÀXIMA"
        },
        {
            60539, "NO EN FEU CÒPIA"
        },
        {
            60540, "MÀXIMA CONFIDENCIALITAT"
        },
        {
            60541, "SECRET"
        }
    };
    private static readonly Dictionary<int, string> VietnameseKeywords = new()
    {
        {
            60537, "BÍ MẬT"
        },
        {
            60538, "KHÔNG ĐƯỢC SAO CHÉP"
        },
        {
            60539, "TUYỆT MẬT"
        },
        {
            60540, "BẢO MẬT"
        },
        {
            60541, "MẬT"
        },
        {
            60542, "KHÔNG SAO CHÉP"
        },
        {
            60543, "NGHIÊM CẤM SAO CHỤP"
        },
        {
            60544, "CẤM SAO CHỤP"
        }
    };
    private static readonly Dictionary<int, string> ThaiKeywords = new()
    {
        {
            60537, "ห้ามทำสำเนาซ้ำ"
        },
        {
            60538, "เอกสารลับ"
        },
        {
            60539, "ห้ามเผยแพร่"
        },
        {
            60540, "เอกสารภายในเท่านั้น"
        },
        {
            60541, "ห้ามดัดแปลง"
        },
        {
            60542, "ลิขสิทธิ์"
        },
        {
            60543, "แบบร่าง"
        },
        {
            60544, "ต้นฉบับ"
        }
    };
    private static readonly Dictionary<int, string> SimplifiedChineseKeywords = new()
    {
        {
            60537, "保密"
        },
        {
            60538, "绝对机密"
        },
        {
            60539, "请勿拷贝"
        },
        {
            60540, "机密"
        },
        {
            60541, "禁止复制"
        }
    };
    private static readonly Dictionary<int, string> TraditionalChineseKeywords = new()
    {
        {
            60537, "機密"
        },
        {
            60538, "禁止複印"
        },
        {
            60539, "禁止複製"
        },
        {
            60540, "禁止攜出"
        },
        {
            60541, "公司機密"
        },
        {
            60542, "部門機密"
        },
        {
            60543, "密件"
        },
        {
            60544, "極機密"
        }
    };
    private static readonly Dictionary<int, string> KoreanKeywords = new()
    {
        {
            60537, "극비"
        },
        {
            60538, "대외비"
        },
        {
            60539, "복사 금지"
        },
        {
            60540, "유출 금지"
        },
        {
            60541, "보안 문서"
        },
        {
            60542, "비밀 문서"
        },
        {
            60543, "출력 금지"
        }
    };
    private static readonly Dictionary<int, string> CroatianKeywords = new()
    {
        {
            60537, "NE KOPIRATI"
        },
        {
            60538, "POVJERLJIVO"
        },
        {
            60539, "STROGO POVJERLJIVO"
        }
    };
    private static readonly Dictionary<int, string> SloveneKeywords = new()
    {
        {
            60537, "NE KOPIRAJ"
        },
        {
            60538, "STROGO ZAUPNO"
        },
        {
            60539, "ZAUPNO"
        }
    };
    private static readonly Dictionary<int, string> SlovakKeywords = new()
    {
        {
            60537, "DÔVERNÉ"
        },
        {
            60538, "NEKOPÍROVAŤ"
        },
        {
            60539, "PRÍSNE TAJNÉ"
        }
    };
    private static readonly Dictionary<int, string> BulgarianKeywords = new()
    {
        {
            60537, "КОПИРАНЕТО ЗАБРАНЕНО"
        },
        {
            60538, "ПОВЕРИТЕЛНО"
        },
        {
            60539, "СТРОГО СЕКРЕТНО"
        }
    };
    private static readonly Dictionary<int, string> LatvianKeywords = new()
    {
        {
            60537, "KONFIDENCIĀLI"
        },
        {
            60538, "NEKOPĒT"
        },
        {
            60539, "SLEPENI"
        }
    };
    private static readonly Dictionary<int, string> EstonianKeywords = new()
    {
        {
            60537, "KONFIDENTSIAALNE"
        },
        {
            60538, "KOPEERIMINE KEELATUD"
        },
        {
            60539, "SALAJANE"
        }
    };
    /// <summary>
    /// The shortest id tables, such as this one, cover only 60537 to 60539. Any later id resolves
    /// to an empty string unless it is in ConstantKeywords.
    /// </summary>
    private static readonly Dictionary<int, string> WelshKeywords = new()
    {
        {
            60537, "CYFRINACHOL"
        },
        {
            60538, "DIM COPÏO"
        },
        {
            60539, "TRA CHYFRINACHOL"
        }
    };

    /// <summary>
    /// Rewrites each label in value into text for the given language and returns that same list
    /// object, so the caller's list is changed in place rather than copied. Labels found in neither
    /// the English table nor the language table are left as they are. Example with "Japanese" and
    /// ["Keyword 2", "Keyword 10", "Keyword 7"]: the result is ["CONFIDENTIAL", "極秘", "Keyword 7"].
    /// </summary>
    public static object ConvertDynamicStringValues(object language, object? value)
    {
        // A null language or a null value returns null, not an empty list, so callers must handle
        // the null result on their own.
        if (language == null || value == null)
            return null;
        // Only a holder for the TryGetValue out argument. Its starting value is never written into
        // the list.
        var translatedString = "";
        // Value must be a List<string> for the loop below to work on it. The as cast gives the
        // caller's own list object, which is why the changes are visible to the caller.
        var list = value as List<string>;

        // Starts as an empty table, so a language that matches no case below still has something
        // to query. For such a language only the English labels in ConstantStrings are translated.
        var dictionary = new Dictionary<string, string>();
        // Matching is exact and case-sensitive on language.ToString(). "english", or "Portuguese
        // (Brazil)" with a space, falls into no case and uses the empty default table.
        switch (language.ToString())
        {
            case "English" :
                // For English both lookups in the loop read ConstantStrings. A label missing there
                // is checked twice and still left unchanged.
                dictionary = ConstantStrings;
                break;
            case "Japanese" :
                dictionary = JapaneseStrings;
                break;
            case "German" :
                dictionary = GermanStrings;
                break;
            case "French" :
                dictionary = FrenchStrings;
                break;
            case "Italian" :
                dictionary = ItalianStrings;
                break;
            case "Russian" :
                dictionary = RussianStrings;
                break;
            case "Dutch" :
                dictionary = DutchStrings;
                break;
            case "Portuguese(Brazil)" :
                dictionary = PortugueseBrazilStrings;
                break;
            case "Spanish" :
                dictionary = SpanishStrings;
                break;
            case "Czech" :
                dictionary = CzechStrings;
                break;
            case "Danish" :
                dictionary = DanishStrings;
                break;
            case "Greek" :
                dictionary = GreekStrings;
                break;
            case "Portuguese(Portugal)" :
                dictionary = PortuguesePortugalStrings;
                break;
            case "Norwegian":
                dictionary = NorwegianStrings;
                break;
            case "Hungarian" :
                dictionary = HungarianStrings;
                break;
            case "Polish" :
                dictionary = PolishStrings;
                break;
            case "Romanian" :
                dictionary = RomanianStrings;
                break;
            case "Swedish" :
                dictionary = SwedishStrings;
                break;
            case "Finnish" :
                dictionary = FinnishStrings;
                break;
            case "Turkish" :
                dictionary = TurkishStrings;
                break;
            case "Simplified Chinese" :
                dictionary = SimplifiedChineseStrings;
                break;
            case "Traditional Chinese" :
                dictionary = TraditionalChineseStrings;
                break;
            case "Korean" :
                dictionary = KoreanStrings;
                break;
            case "Catalan" :
                dictionary = CatalanStrings;
                break;
            case "Arabic" :
                dictionary = ArabicStrings;
                break;
            case "Hebrew" :
                dictionary = HebrewStrings;
                break;
            case "Thai" :
                dictionary = ThaiStrings;
                break;
            case "Lithuanian" :
                dictionary = LithuanianStrings;
                break;
            case "Vietnamese" :
                dictionary = VietnameseStrings;
                break;
            case "Bulgarian" :
                dictionary = BulgarianStrings;
                break;
            case "Latvian" :
                dictionary = LatvianStrings;
                break;
            case "Estonian" :
                dictionary = EstonianStrings;
                break;
            case "Croatian" :
                dictionary = CroatianStrings;
                break;
            case "Slovene":
                dictionary = SloveneStrings;
                break;
            case "Slovak" :
                dictionary = SlovakStrings;
                break;
            case "Welsh" :
                dictionary = WelshStrings;
                break;
        }

        // Writes replacements back through the indexer, so the list keeps its length and order and
        // only matched entries change. Each index is visited once, so a replaced text is never
        // looked up again even if it is itself a key.
        for (var i = 0; i < list.Count(); ++i)
        {
            // The English table is checked first. "Keyword 1" to "Keyword 5" and "Character 1" to
            // "Character 5" therefore resolve from it for every language, and no language table
            // can override them.
            if (ConstantStrings.TryGetValue(list[i], out translatedString))
            {
                list[i] = translatedString;
            }
            else if (dictionary.TryGetValue(list[i], out translatedString))
            {
                // Reached only for labels that are not English keys, which in practice means
                // "Keyword 9" and above. For example, German "Keyword 11" becomes "VERTRAULICH"
                // and German "Keyword 16" stays "Keyword 16".
                list[i] = translatedString;
            }
        }

        // Returns the changed input list typed as object. No new list is built.
        return list;
    }

    /// <summary>
    /// Looks up the single keyword text for a property id in the given language. Null inputs return
    /// null. An id found in neither the English table nor the language table returns an empty
    /// string, so callers can tell the two cases apart. Example with "German": 60538 gives "STRENG
    /// VERTRAULICH", 60530 gives "CONFIDENTIAL" from the English table, and 60536 gives "".
    /// </summary>
    public static string? GetKeywordForDetectionSensitivitySettings(object language, object? propertyId)
    {
        if (language == null || propertyId == null)
        {
            return null;
        }

        // Empty default table. For a language with no case below, only ids in ConstantKeywords
        // return text and all others give an empty string.
        var dictionary = new Dictionary<int, string>();
        // This starting value is the result when neither table holds the id.
        var translatedString = "";
        // Uses the same exact, case-sensitive language names as ConvertDynamicStringValues. A
        // language added to one switch should be added to the other, together with both of its
        // tables.
        switch (language.ToString())
        {
            case "English" :
                // For English both lookups below read ConstantKeywords, so an id missing there
                // ends as an empty string.
                dictionary = ConstantKeywords;
                break;
            case "Japanese" :
                dictionary = JapaneseKeywords;
                break;
            case "German":
                dictionary = GermanKeywords;
                break;
            case "French" :
                dictionary = FrenchKeywords;
                break;
            case "Italian" :
                dictionary = ItalianKeywords;
                break;
            case "Russian" :
                dictionary = RussianKeywords;
                break;
            case "Dutch" :
                dictionary = DutchKeywords;
                break;
            case "Portuguese(Brazil)" :
                dictionary = PortugueseBrazilKeywords;
                break;
            case "Spanish" :
                dictionary = SpanishKeywords;
                break;
            case "Czech" :
                dictionary = CzechKeywords;
                break;
            case "Danish" :
                dictionary = DanishKeywords;
                break;
            case "Greek" :
                dictionary = GreekKeywords;
                break;
            case "Portuguese(Portugal)" :
                dictionary = PortuguesePortugalKeywords;
                break;
            case "Norwegian" :
                dictionary = NorwegianKeywords;
                break;
            case "Hungarian" :
                dictionary = HungarianKeywords;
                break;
            case "Polish" :
                dictionary = PolishKeywords;
                break;
            case "Romanian" :
                dictionary = RomanianKeywords;
                break;
            case "Swedish" :
                dictionary = SwedishKeywords;
                break;
            case "Finnish" :
                dictionary = FinnishKeywords;
                break;
            case "Turkish" :
                dictionary = TurkishKeywords;
                break;
            case "Simplified Chinese" :
                dictionary = SimplifiedChineseKeywords;
                break;
            case "Traditional Chinese" :
                dictionary = TraditionalChineseKeywords;
                break;
            case "Korean":
                dictionary = KoreanKeywords;
                break;
            case "Catalan" :
                dictionary = CatalanKeywords;
                break;
            case "Arabic" :
                dictionary = ArabicKeywords;
                break;
            case "Hebrew" :
                dictionary = HebrewKeywords;
                break;
            case "Thai" :
                dictionary = ThaiKeywords;
                break;
            case "Lithuanian" :
                dictionary = LithuanianKeywords;
                break;
            case "Vietnamese" :
                dictionary = VietnameseKeywords;
                break;
            case "Bulgarian" :
                dictionary = BulgarianKeywords;
                break;
            case "Latvian" :
                dictionary = LatvianKeywords;
                break;
            case "Estonian" :
                dictionary = EstonianKeywords;
                break;
            case "Croatian" :
                dictionary = CroatianKeywords;
                break;
            case "Slovene" :
                dictionary = SloveneKeywords;
                break;
            case "Slovak" :
                dictionary = SlovakKeywords;
                break;
            case "Welsh" :
                dictionary = WelshKeywords;
                break;
        }

        // The (int) cast unboxes propertyId, so it must hold a boxed int. A boxed long, short or
        // string is not converted by this cast and raises InvalidCastException. Checking the
        // English table first means ids 60529 to 60533 and 60545 to 60549 return English text in
        // every language.
        if (ConstantKeywords.TryGetValue((int)propertyId, out var keyword))
        {
            translatedString = keyword;
        }
        else if (dictionary.TryGetValue((int)propertyId, out keyword))
        {
            // Only ids outside the English table reach this lookup. Example: Korean 60543 returns
            // "출력 금지", while Korean 60544 matches nothing and the empty string stays.
            translatedString = keyword;
        }

        // Never null here. The result is either a table text or the empty string set above.
        return translatedString;
    }
}
