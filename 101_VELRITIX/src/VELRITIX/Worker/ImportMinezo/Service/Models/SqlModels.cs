/*
 * Token types for reading SQL INSERT statements: a SqlToken has a Kind plus separate fields for
 * text, integer, operator character and keyword, and each enum starts with Unknown as zero.
 */
namespace VELRITIX.Worker.ImportMinezo.Service.Models
{
    public enum SqlKeywordEnum : byte
    {
        Unknown = 0,
        Insert,
        Into,
        Values,
        Null,
        True,
        False
    }

    public struct SqlToken
    {
        public SqlTokenKindEnum Kind;
        public string Value;
        public int IntValue;
        public char OpValue;
        public SqlKeywordEnum Keyword;
    }

    public enum SqlTokenKindEnum : byte
    {
        Unknown = 0,
        EOF,
        Keyword,
        Operator,
        Identifier,
        Number,
        String
    }
}
