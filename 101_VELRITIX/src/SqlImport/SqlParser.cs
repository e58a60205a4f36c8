/*
 * Builds InsertStatement objects from SqlScanner tokens by matching the shape INSERT INTO table
 * (col, ...) VALUES (val, ...); one token at a time. The current token lives in _token and
 * NextToken replaces it. The Expected helpers test that token and consume it only on a match. When
 * a statement breaks the shape, the scanner skips past the next semicolon and the loop starts
 * over, so one bad statement is dropped without ending the parse.
 */
using VELRITIX.Worker.ImportMinezo.Service.Models;
using VELRITIX.Worker.ImportMinezo.Service.SqlScanner;
using System.Collections.Generic;

namespace SqlImport
{
    /// <summary>
    /// Analyze syntax and collect backup data
    /// </summary>
    internal class SqlParser
    {
        private readonly SqlScanner _scanner;
        private SqlToken _token;

        internal SqlParser(SqlScanner scanner)
        {
            _scanner = scanner;
        }

        /// <summary>
        /// Collect backup data
        /// </summary>
        public List<InsertStatement> ParseStatements()
        {
            var commandsList = new List<InsertStatement>();
            var success = true;
            while (_token.Kind != SqlTokenKindEnum.EOF)
            {
                // After a skipped statement the old token is still current, so this fetch reads
                // the first token after the skipped semicolon.
                NextToken();
                var command = new InsertStatement();
                success = Expected(SqlKeywordEnum.Insert);
                success = Expected(SqlKeywordEnum.Into);

                // Without an identifier, TableName stays null and the statement can still be
                // collected if the rest of it parses.
                if (_token.Kind == SqlTokenKindEnum.Identifier)
                {
                    command.TableName = _token.Value;
                    NextToken();
                }

                success = Expected('(');

                // Each column identifier is added, then either ')' ends the list or ',' must
                // follow. A token that is neither sets success to false, and the loop also ends
                // once the current token is not an identifier.
                while (_token.Kind == SqlTokenKindEnum.Identifier)
                {
                    command.Columns.Add(_token.Value);
                    NextToken();
                    if (Expected(')'))
                    {
                        break;
                    }
                    success = Expected(',');
                }

                // A bad column list discards the whole statement.
                if (!success)
                {
                    _scanner.SkipInvalidCommand();
                    continue;
                }

                success = Expected(SqlKeywordEnum.Values);
                success = Expected('(');

                // Each pass takes at most one value, then either ends on ')' or needs ','. In
                // VALUES (1 2), the missing comma leaves success false, so the statement is
                // skipped even though both values were read. A pass that took no value and found
                // no comma stops the loop.
                while (true)
                {
                    var consumed = true;
                    switch (_token.Kind)
                    {
                        case SqlTokenKindEnum.Identifier:
                        case SqlTokenKindEnum.String:
                            command.Values.Add(_token.Value);
                            NextToken();
                            break;
                        case SqlTokenKindEnum.Number:
                            // Numbers are stored as boxed ints, not as their text, so a reader
                            // that asks for a string must convert the value.
                            command.Values.Add(_token.IntValue);
                            NextToken();
                            break;
                        case SqlTokenKindEnum.Keyword:
                            // Keywords other than NULL, TRUE and FALSE add no value but are still
                            // consumed.
                            switch (_token.Keyword)
                            {
                                case SqlKeywordEnum.Null:
                                    command.Values.Add(null);
                                    break;
                                case SqlKeywordEnum.True:
                                    command.Values.Add(true);
                                    break;
                                case SqlKeywordEnum.False:
                                    command.Values.Add(false);
                                    break;
                            }
                            NextToken();
                            break;
                        default:
                            consumed = false;
                            break;
                    }

                    if (Expected(')'))
                    {
                        break;
                    }

                    success = Expected(',');
                    if (!success && !consumed)
                    {
                        break;
                    }
                }

                if (!success)
                {
                    _scanner.SkipInvalidCommand();
                    continue;
                }

                success = Expected(';');
                if (!success)
                {
                    _scanner.SkipInvalidCommand();
                    continue;
                }

                if (success)
                {
                    commandsList.Add(command);
                }
            }

            return commandsList;
        }

        /// <summary>
        /// Consumes the token only on a match. A mismatch leaves _token in place, so the caller can
        /// test another alternative against it.
        /// </summary>
        private bool Expected(SqlKeywordEnum keyword)
        {
            if (_token.Keyword != keyword)
                return false;

            NextToken();
            return true;
        }

        private bool Expected(char op)
        {
            if (_token.OpValue != op)
                return false;

            NextToken();
            return true;
        }

        /// <summary>
        /// Take a token from the scanner
        /// </summary>
        private void NextToken()
        {
            _token = _scanner.GetToken();
        }
    }
}
