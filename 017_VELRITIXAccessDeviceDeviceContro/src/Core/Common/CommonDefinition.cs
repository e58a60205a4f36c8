/*
 * Answers locale questions from the current thread's UI culture, and splits a string into tokens
 * with a forward-only cursor. LocaleChecker reads CurrentUICulture again on every property access,
 * so its answers follow whatever culture the calling thread has at that moment. Tokenizer keeps
 * one cursor into a char array copy of the source, and NextToken moves it forward. Count and
 * HasMoreTokens call NextToken ahead of the cursor and then put the cursor back. The end of input
 * is signalled by ArgumentOutOfRangeException, which those two members catch.
 */
using System;
using System.Collections;
using System.Threading;
using System.Collections.Generic;

namespace VELRITIX.AccessDevice.DeviceController.Core.Common
{
    /// <summary>
    /// Provides methods to check client's locale
    /// </summary>
    public static class LocaleChecker
    {
        /// <summary>
        /// Gets a value indicating whether client is using Japanese locale
        /// </summary>
        public static bool IsJapan
        {
            get
            {
                // TwoLetterISOLanguageName drops the region, so both ja-JP and a neutral ja
                // culture give "ja". The result depends on the calling thread, not on the process.
                string langISOName = System.Threading.Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName;
                return langISOName.Equals("ja");
            }
        }

        /// <summary>
        /// Gets a value indicating whether client is using Japanese or Chinese or Korean locale
        /// </summary>
        public static bool IsJapanChineseKorean
        {
            get
            {
                // Reuses IsJapan, so any change to the Japanese test also changes this property.
                if (IsJapan)
                {
                    return true;
                }
                string langISOName = System.Threading.Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName;
                // Region variants fold together, so for example zh-CN and zh-TW both give "zh" and
                // return true.
                return (langISOName.Equals("zh") || langISOName.Equals("ko"));
            }
        }

        /// <summary>
        /// Adds this property to support CR: Jira #32136
        /// When System Remote is selected, it includes only A4, B4, A3, 11 x 17 and 8.5 x 14 in Media Type,
        /// and Rough is not displayed in each Media Type list. 
        /// Note: this restriction is for Culture whose CurrentUICulture is Japan only.
        /// </summary>
        public const string DiabledMediaTypeForJapan = "Rough";

        /// <summary>
        /// Gets a value whether subname string is available
        /// </summary>
        public static bool IsSubnameAvailable
        {
            // Tied to the same culture set, so this is true exactly when IsJapanChineseKorean is
            // true.
            get { return IsJapanChineseKorean; }
        }
    }

    /// <summary>
    /// Defines an object that can generate a series of small strings 
    /// (tokens) from a larger string 
    /// </summary>
    public class Tokenizer : IEnumerator
    {
        //put default value because of performance
        private long currentPosition = 0;
        private bool includeDelims = false;
        private char[] srcStrChars;
        /// <summary>
        /// The defaults are space, tab, newline, carriage return and form feed. Every
        /// NextToken(string) call overwrites this field, so later parameterless calls reuse the
        /// last delimiters passed in.
        /// </summary>
        private string delimiters =" \t\n\r\f";

        /// <summary>
        /// Init tokenizer object
        /// </summary>
        /// <param name="source">string to be tokenized</param>
        public Tokenizer(string source)
        {
            // The source is copied once into the array that the cursor indexes. A null source
            // fails here with a NullReferenceException.
            srcStrChars = source.ToCharArray();
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="source">string to be tokenized</param>
        /// <param name="delimiters">delimiters used in source string</param>
        public Tokenizer(string source,string delimiters)
            :this(source)
        {
            this.delimiters = delimiters;
        }
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="source">string to be tokenized</param>
        /// <param name="delimiters">delimiters used in source string</param>
        ///<param name="includeDelims">include delimiters or not</param>
        public Tokenizer(string source, string delimiters, bool includeDelims)
            : this(source, delimiters)
        {
            this.includeDelims = includeDelims;
        }        
        /// <summary>
        /// Gets next token using default delimiters 
        /// </summary>
        /// <returns>token</returns>
        public string NextToken()
        {
            return this.NextToken(delimiters);
        }

        /// <summary>
        /// Gets next token using specified delimiters
        /// </summary>
        /// <param name="delimiters">delimiters</param>
        /// <returns>token</returns>
        public string NextToken(string delimiters)
        {
            // Saving the delimiters here means Count, Current and HasMoreTokens all tokenize with
            // them afterwards.
            this.delimiters = delimiters;
            // With the cursor at the end there is nothing to read, and callers rely on this
            // exception to detect the end. An empty source throws on the first call.
            if (currentPosition == srcStrChars.Length)
            {
                throw new ArgumentOutOfRangeException();
            }            
            // With includeDelims set, a delimiter at the cursor comes back as a one-character
            // token and the cursor moves one step. For "a,b" with "," the calls return "a", then
            // ",", then "b".
            if (Array.IndexOf(delimiters.ToCharArray(), srcStrChars[currentPosition]) != -1
                && includeDelims == true)
            {
                char[] valueArray=srcStrChars;
                return valueArray[currentPosition++].ToString();		
            }
            else
            {
                // Otherwise leading delimiters are skipped and the following run of non-delimiters
                // is returned.
                return this.this_NextToken(delimiters.ToCharArray());
            }
        }

        /// <summary>
        /// call mothed NextToken()[do not delimiters] until "HasMoreTokens" return false, 
        /// and get total tokens
        /// </summary>
        /// <returns>total Tokens</returns>
        public int Count
        {
            get
            {
                // Counting consumes tokens, so the cursor is saved first and restored once the end
                // exception arrives.
                long bkCurrentPosition = currentPosition;
                int count = 0;
                try
                {
                    while (true)
                    {
                        //do not include delimiters symbols
                        this.NextToken();
                        // NextToken() still honours includeDelims, so with that flag set each
                        // delimiter is counted as a token too.
                        count ++;
                    }
                }
                catch(ArgumentOutOfRangeException)
                {
                    currentPosition = bkCurrentPosition;
                    return count;
                }
            }
        }

        /// <summary>
        /// call method MoveNext()[do not include delimiters], 
        /// and get token   
        /// </summary>
        /// <returns>token</returns>
        public object Current
        {
            get
            {
                // Reading Current consumes a token, while MoveNext only peeks. A foreach loop
                // reads Current once per step and so gets each token once, but reading Current
                // twice in one step skips a token.
                return this.NextToken();
            }
        }

        /// <summary>
        /// get next token value        
        /// </summary>
        private string this_NextToken(char[] delimiters)
        {
            string stringValue = "";
            //store value for recover old current position
            long tmpPosition = currentPosition;
            // Leading delimiters are skipped here. If only delimiters remain, the cursor is
            // restored and the end exception is thrown, so trailing delimiters never yield an
            // empty token. For "a  " after "a" is read, the cursor goes 1, 2, 3, hits the end, and
            // returns to 1.
            while (Array.IndexOf(delimiters, srcStrChars[currentPosition]) != -1)
            {
                //Ignore delimiters position
                if (++currentPosition == srcStrChars.Length)
                {
                    //recover old current position
                    currentPosition = tmpPosition;
                    throw new ArgumentOutOfRangeException();
                }                
            }            
            // Characters are collected until a delimiter or the end. The delimiter that stops the
            // loop is not consumed, so the next call either skips it or, with includeDelims,
            // returns it.
            while (Array.IndexOf(delimiters, srcStrChars[currentPosition]) == -1)
            {
                stringValue = stringValue + srcStrChars[currentPosition];
                //if current position reached to end position, then break
                if (++currentPosition == srcStrChars.Length)
                {
                    break;
                }
            }
            return stringValue;
        }

        /// <summary>
        /// indicates whether enumerator have more tokens or not
        /// </summary>
        public bool HasMoreTokens()
        {
            //store old current position
            long currPosition = this.currentPosition;
            // Peeks by calling NextToken and always restores the cursor in finally, whether or not
            // a token was found.
            try
            {
                //get next token
                this.NextToken();
                return true;
            }
            catch (ArgumentOutOfRangeException)
            {
                return false;
            }
            finally
            {
                //recover old current position
                this.currentPosition = currPosition;
            }
        }

        /// <summary>
        /// Implement IEnumerator.MoveNext(source))
        /// </summary>
        public bool MoveNext()
        {
            // Only peeks and never advances, so the token itself is consumed through Current.
            return this.HasMoreTokens();
        }

        /// <summary>
        /// Implement IEnumerator.Reset()
        /// </summary>
        public void Reset()
        {
        }
    }
}
