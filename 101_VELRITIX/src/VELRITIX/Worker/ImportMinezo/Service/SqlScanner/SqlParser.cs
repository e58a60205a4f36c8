/*
 * Parses a stream of INSERT INTO table (cols) VALUES (vals); statements from SqlScanner into
 * InsertModel rows. Tokens are pulled one at a time into _token. Identifiers and strings become
 * strings, numbers become ints, and NULL, TRUE and FALSE become null and bools. A statement that
 * fails a check is dropped through SkipInvalidCommand. For example, "INSERT INTO t (a, b) VALUES
 * ('x', 5);" yields table t, fields [a, b] and values ["x", 5].
 */
using VELRITIX.Worker.ImportMinezo.Service.Models;
using System.Collections.Generic;

namespace VELRITIX.Worker.ImportMinezo.Service.SqlScanner;

internal class SqlParser
{
    private readonly SqlScanner _scanner;

    /// <summary>
    /// _token is the current lookahead token. Only Next moves it forward, and the Expect overloads
    /// call Next only when the token matches.
    /// </summary>
    private SqlToken _token;

    internal SqlParser(SqlScanner scanner)
    {
        _scanner = scanner;
    }

    public List<InsertModel> Parse()
    {
        var result = new List<InsertModel>();
        var noerror = true;

        while (_token.Kind != SqlTokenKindEnum.EOF)
        {
            // Reads the first token of the next statement at the start of each pass.
            Next();
            var insertStatment = new InsertModel();
            noerror = Expect(SqlKeywordEnum.Insert);
            noerror = Expect(SqlKeywordEnum.Into);

            if (_token.Kind == SqlTokenKindEnum.Identifier)
            {
                insertStatment.Table = _token.Value;
                Next();
            }

            noerror = Expect('(');

            // After each column name, a ')' closes the list; otherwise a ',' must follow.
            while (_token.Kind == SqlTokenKindEnum.Identifier)
            {
                insertStatment.Fields.Add(_token.Value);
                Next();

                if (Expect(')'))
                    break;

                noerror = Expect(',');
            }

            if (!noerror)
            {
                _scanner.SkipInvalidCommand();
                continue;
            }

            noerror = Expect(SqlKeywordEnum.Values);
            noerror = Expect('(');

            while (true)
            {
                var consumed = true;
                switch (_token.Kind)
                {
                    case SqlTokenKindEnum.Identifier:
                    case SqlTokenKindEnum.String:
                        insertStatment.Values.Add(_token.Value);
                        Next();
                        break;
                    case SqlTokenKindEnum.Number:
                        insertStatment.Values.Add(_token.IntValue);
                        Next();
                        break;
                    case SqlTokenKindEnum.Keyword:
                        // A keyword other than NULL, TRUE or FALSE is still consumed but adds no
                        // value.
                        switch (_token.Keyword)
                        {
                            case SqlKeywordEnum.Null:
                                insertStatment.Values.Add(null);
                                break;
                            case SqlKeywordEnum.True:
                                insertStatment.Values.Add(true);
                                break;
                            case SqlKeywordEnum.False:
                                insertStatment.Values.Add(false);
                                break;
                        }
                        Next();
                        break;
                    default:
                        consumed = false;
                        break;
                }

                // A ')' after a value, or in place of one, closes the value list.
                if (Expect(')'))
                    break;

                noerror = Expect(',');

                // A token that is no value, ')' nor ',' (a decimal's '.', the end of input) ends the list.
                if (!noerror && !consumed)
                    break;
            }

            if (!noerror)
            {
                _scanner.SkipInvalidCommand();
                continue;
            }

            noerror = Expect(';');

            if (!noerror)
            {
                _scanner.SkipInvalidCommand();
                continue;
            }

            // Only a statement that passed every check up to its ';' is added.
            if (noerror)
                result.Add(insertStatment);
        }

        return result;
    }

    /// <summary>
    /// On a mismatch the token is left in place, so the caller can test it against something else.
    /// </summary>
    private bool Expect(SqlKeywordEnum keyword)
    {
        if (_token.Keyword != keyword)
            return false;

        Next();

        return true;
    }

    private bool Expect(char op)
    {
        if (_token.OpValue != op)
            return false;

        Next();

        return true;
    }

    private void Next()
    {
        _token = _scanner.GetToken();
    }
}
