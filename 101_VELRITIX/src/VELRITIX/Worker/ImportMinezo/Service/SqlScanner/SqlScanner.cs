/*
 * Splits the text of a SQL dump into tokens one at a time, reading the stream line by line and
 * keeping only the current line and a position within it. Next moves the cursor, skipping empty
 * lines without producing any character for line ends. It sets _currentSql to null once the stream
 * is exhausted, which GetToken reports as EOF. GetToken recognises quoted strings, identifiers
 * with a small keyword set and signed integers, and returns any other character as a one-character
 * operator. SkipInvalidCommand lets the parser resume after a bad statement by jumping past the
 * next semicolon.
 */
using VELRITIX.Worker.ImportMinezo.Service.Models;
using Microsoft.Extensions.Logging;
using System.IO;
using System.Text;

namespace VELRITIX.Worker.ImportMinezo.Service.SqlScanner
{
    /// <summary>
    /// Converts text into a set of tokens
    /// </summary>
    public class SqlScanner
    {
        private StreamReader _reader;
        private string _currentSql;
        /// <summary>
        /// Index of _currentChar within _currentSql. Starting at -1 makes the constructor's first
        /// Next land on index 0.
        /// </summary>
        private int _sqlCommandPosition;
        private char _currentChar;
        /// <summary>
        /// One buffer reused by every token and cleared before each use.
        /// </summary>
        private readonly System.Text.StringBuilder _stringBuilder = new StringBuilder();
        private ILogger _log;

        public SqlScanner(StreamReader reader, ILogger log)
        {
            _log = log;
            _reader = reader;
            // An empty first line has length 0, so the first Next reads on to the next non-empty
            // line. A stream with no lines leaves _currentSql null, and the first token is EOF.
            _currentSql = _reader.ReadLine();
            _sqlCommandPosition = -1;
            Next();
        }

        private void Next()
        {
            if (_currentSql is null)
            {
                return;
            }

            // Past the end of a line, the next non-empty line is loaded at index 0 with no
            // separator, so a token split across lines reads as one: lines "abc" and "def" scan as
            // abcdef.
            _sqlCommandPosition++;
            if (_sqlCommandPosition >= _currentSql.Length)
            {
                while ((_currentSql = _reader.ReadLine()) != null)
                {
                    if (string.IsNullOrEmpty(_currentSql))
                    {
                        continue;
                    }
                    _sqlCommandPosition = 0;
                    _currentChar = _currentSql[_sqlCommandPosition];
                    return;
                }
                // _currentSql is null at this point, so later Next calls return at once and
                // GetToken reports EOF.
                _currentChar = '\0';
            }
            else
            {
                _currentChar = _currentSql[_sqlCommandPosition];
            }
        }

        /// <summary>
        /// Looks ahead on the current line only and returns '\0' at the line end, so a quote pair
        /// split across two lines is not treated as an escape.
        /// </summary>
        private char PeekNext()
        {
            var position = _sqlCommandPosition + 1;
            return _currentSql is not null && position < _currentSql.Length ? _currentSql[position] : '\0';
        }

        /// <summary>
        /// Advances until the current character is ';', then once more past it. If input ends
        /// first, the loop stops on the null line.
        /// </summary>
        internal void SkipInvalidCommand()
        {
            _log.LogWarning("SqlScanner.LogAndMoveNoNextCommandIfError cannot parse sql command data={0}", _currentSql);
            while (_currentSql is not null && _currentChar != ';')
            {
                Next();
            }
            Next();
        }

        /// <summary>
        /// Counts consecutive quotes from the current position on this line: at '' followed by ','
        /// it returns 2.
        /// </summary>
        private int SingleQuotesCount()
        {
            int intRet = 0;
            for (int i = _sqlCommandPosition; i < _currentSql.Length; i++)
            {
                if (_currentSql[i] != '\'')
                {
                    break;
                }

                intRet++;
            }

            return intRet;
        }

        /// <summary>
        /// Returns the next token
        /// </summary>
        public SqlToken GetToken()
        {
            if (_currentSql == null)
            {
                SqlToken sqlTokenReturn = new SqlToken();
                sqlTokenReturn.Kind = SqlTokenKindEnum.EOF;
                return sqlTokenReturn;
            }

            // Skipping whitespace can run past the end of input, which also yields EOF.
            while (char.IsWhiteSpace(_currentChar))
            {
                Next();
                if (_currentSql == null)
                {
                    SqlToken eofToken = new SqlToken();
                    eofToken.Kind = SqlTokenKindEnum.EOF;
                    return eofToken;
                }
            }

            if (_currentChar == '\'')
            {
                // Exactly two quotes form an empty string and both are consumed. Other runs go
                // through the loop below, where each doubled pair becomes one quote: 'it''s'
                // yields it's.
                var quotes = SingleQuotesCount();
                Next();
                if (quotes == 2)
                {
                    Next();
                    SqlToken sqlTokenReturn = new SqlToken();
                    sqlTokenReturn.Kind = SqlTokenKindEnum.String;
                    sqlTokenReturn.Value = string.Empty;
                    return sqlTokenReturn;
                }
                _stringBuilder.Clear();

                while (true)
                {
                    // An unterminated string at the end of input returns the text collected so
                    // far.
                    if (_currentSql is null)
                    {
                        break;
                    }
                    if (_currentChar == '\'' && PeekNext() == '\'')
                    {
                        // A doubled quote is unescaped to one quote in the value.
                        _stringBuilder.Append('\'');
                        Next();
                        Next();
                        continue;
                    }
                    else if (_currentChar == '\'')
                    {
                        break;
                    }
                    _stringBuilder.Append(_currentChar);
                    Next();
                }
                Next();
                SqlToken sqlToken = new SqlToken();
                sqlToken.Kind = SqlTokenKindEnum.String;
                sqlToken.Value = _stringBuilder.ToString();
                return sqlToken;
            }

            // Identifiers start with a letter and go on with letters, digits or '_'. The keyword
            // check ignores case and is tried only for lengths 4 to 6, which covers every listed
            // keyword. Anything else, such as NULLABLE, stays an Identifier.
            if (char.IsLetter(_currentChar))
            {
                _stringBuilder.Clear();
                while (char.IsLetter(_currentChar) || _currentChar == '_' || char.IsDigit(_currentChar))
                {
                    char ch = _currentChar;
                    Next();
                    _stringBuilder.Append(ch);
                }
                string str = _stringBuilder.ToString();

                if (str.Length >= 4 && str.Length <= 6)
                {
                    switch (str.ToLowerInvariant())
                    {
                        case "insert":
                            SqlToken sqlTokenReturn = new SqlToken();
                            sqlTokenReturn.Kind = SqlTokenKindEnum.Keyword;
                            sqlTokenReturn.Keyword = SqlKeywordEnum.Insert;
                            return sqlTokenReturn;

                        case "into":
                            sqlTokenReturn = new SqlToken();
                            sqlTokenReturn.Kind = SqlTokenKindEnum.Keyword;
                            sqlTokenReturn.Keyword = SqlKeywordEnum.Into;
                            return sqlTokenReturn;

                        case "values":
                            sqlTokenReturn = new SqlToken();
                            sqlTokenReturn.Kind = SqlTokenKindEnum.Keyword;
                            sqlTokenReturn.Keyword = SqlKeywordEnum.Values;
                            return sqlTokenReturn;

                        case "null":
                            sqlTokenReturn = new SqlToken();
                            sqlTokenReturn.Kind = SqlTokenKindEnum.Keyword;
                            sqlTokenReturn.Keyword = SqlKeywordEnum.Null;
                            return sqlTokenReturn;

                        case "true":
                            sqlTokenReturn = new SqlToken();
                            sqlTokenReturn.Kind = SqlTokenKindEnum.Keyword;
                            sqlTokenReturn.Keyword = SqlKeywordEnum.True;
                            return sqlTokenReturn;

                        case "false":
                            sqlTokenReturn = new SqlToken();
                            sqlTokenReturn.Kind = SqlTokenKindEnum.Keyword;
                            sqlTokenReturn.Keyword = SqlKeywordEnum.False;
                            return sqlTokenReturn;
                    }
                }
                SqlToken sqlToken = new SqlToken();
                sqlToken.Kind = SqlTokenKindEnum.Identifier;
                sqlToken.Value = str;
                return sqlToken;
            }

            // A '-' counts as a sign only when a digit follows on the same line. Only integers are
            // read, so in 3.5 the '.' comes back as an operator token. Digits beyond int range
            // make int.Parse throw, and that exception leaves through ParseStatements.
            if (char.IsNumber(_currentChar) || (_currentChar == '-' && char.IsNumber(PeekNext())))
            {
                _stringBuilder.Clear();
                int sign = 1;
                if (_currentChar == '-')
                {
                    sign = -1;
                    Next();
                }

                while (char.IsNumber(_currentChar))
                {
                    char ch = _currentChar;
                    Next();
                    _stringBuilder.Append(ch);
                }
                int intValue = int.Parse(_stringBuilder.ToString());
                SqlToken sqlToken = new SqlToken();
                sqlToken.Kind = SqlTokenKindEnum.Number;
                sqlToken.IntValue = sign * intValue;
                return sqlToken;
            }

            // Every other character, including ';', ',', '(' and ')', becomes a one-character
            // Operator token.
            char operatorChar = _currentChar;
            Next();
            SqlToken operatorToken = new SqlToken();
            operatorToken.Kind = SqlTokenKindEnum.Operator;
            operatorToken.OpValue = operatorChar;
            return operatorToken;
        }
    }
}
