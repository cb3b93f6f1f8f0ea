/*
 * Splits a search query into positive words, negative words and exact quoted phrases by walking it
 * one character at a time through the state machine in Parser. body_parser_char_type, backed by
 * isDelimiter, sorts each character into normal, delimiter, minus, double quote or NUL. The
 * current state and that class decide whether the character goes to the word buffer, the
 * exact-string buffer or both, or ends a word. Finished words and phrases go into a fresh
 * PARSER_OUTPUT as the scan runs. An error stops the scan, sets a resource message in output.error
 * and is returned as a PARSER_RESULT other than OK.
 */
using ELVATEC.Base;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace ELVATEC.Base.Helpers
{
    public class ParserHelper
    {
        public enum PARSER_TYPE
        { BODY_SEARCH = 1}

        /// <summary>
        /// Anything but OK means the scan stopped or ended inside a quote, and output.error holds a
        /// message for it.
        /// </summary>
        public enum PARSER_RESULT
        {
            OK = 0,
            DOUBLEMINUS = 100,
            MINUSANDDOUBLEQUOTE = 101,
            OPENSTRING = 103
        }

        /// <summary>
        /// Filled by Parser. The lists that the scan fills keep whatever was added before an error
        /// stopped it.
        /// </summary>
        public class PARSER_OUTPUT
        {
            /// <summary>
            /// Every word taken as a search term, both bare ones and those found inside quotes.
            /// </summary>
            public List<string> positive_words;
            /// <summary>
            /// Bare words, plus quoted strings that held a single word and nothing else.
            /// </summary>
            public List<string> positive_words_outside_string;
            /// <summary>
            /// Words met inside a quoted string that held more than one word or any other
            /// character.
            /// </summary>
            public List<string> words_in_string;
            public List<string> positive_words_exclusively_outside_string;//Positive words that are not in the string.
            /// <summary>
            /// Words written right after a minus, without the minus.
            /// </summary>
            public List<string> negative_words;
            /// <summary>
            /// Quoted text as written between the quotes, including delimiters and minus signs,
            /// with each doubled quote reduced to one.
            /// </summary>
            public List<string> exact_strings;
            /// <summary>
            /// Stays empty on success.
            /// </summary>
            public string error;

            public PARSER_OUTPUT()
            {
                positive_words = new List<string>();
                positive_words_outside_string = new List<string>();
                words_in_string = new List<string>();
                positive_words_exclusively_outside_string = new List<string>();
                negative_words = new List<string>();
                exact_strings = new List<string>();

                error = string.Empty;
            }
        }

        /// <summary>
        /// Scan states: between words, just after a leading minus, inside a bare word, after a
        /// minus inside a word, inside quotes between words, and inside a word within quotes.
        /// </summary>
        private enum BODY_PARSER_STATUS
        {
            INIT_WORD = 1,
            INIT_NEG_WORD = 2,
            READING_WORD = 3,
            INTERNAL_MINUS = 4,
            INIT_STRING = 5,
            WORD_IN_STRING = 6,
            ERROR = 99
        }
        private enum BODY_PARSER_CHAR_TYPE
        {
            NORMAL_CHAR = 1,
            DELIMITER = 2,
            MINUS = 3,
            DOUBLEQUOTE = 4,
            NULL = 0
        }

        /// <summary>
        /// Returns OK with empty lists for null or empty input. Otherwise it runs the state machine
        /// over input plus one trailing space, flags a quote left open, and on success records any
        /// leftover word and derives positive_words_exclusively_outside_string.
        /// </summary>
        public static PARSER_RESULT Parser(PARSER_TYPE type, string input, out PARSER_OUTPUT output)
        {
            PARSER_RESULT PRresult;

            output = new PARSER_OUTPUT();

            if (input == null || input == string.Empty) //empty body
            {
                PRresult = PARSER_RESULT.OK;
            }
            else
            {
                // The extra delimiter also ends a word at the last character, and it gives the i +
                // 1 look-ahead after a closing quote a valid index.
                input += ' '; //so, avoid to verify the EOF several times.

                StringBuilder buffer = new StringBuilder();
                StringBuilder buffer_exact_string = new StringBuilder();
                BODY_PARSER_STATUS body_status = BODY_PARSER_STATUS.INIT_WORD;
                // Set only by a minus before a word and cleared only when a bare word starts, so
                // it applies to the word being read.
                bool negative = false;
                PRresult = PARSER_RESULT.OK;

                // The loop ends as soon as any state sets ERROR. The states below move i
                // themselves to skip a second quote or to read a character again.
                for (int i = 0; i < input.Length && body_status != BODY_PARSER_STATUS.ERROR; i++)
                {
                    char c = input[i];
                    BODY_PARSER_CHAR_TYPE curChType = body_parser_char_type(c);

                    switch (body_status)
                    {
                        // Delimiters and NUL are skipped here, so runs of spaces or punctuation
                        // between words produce nothing.
                        case BODY_PARSER_STATUS.INIT_WORD: //neutral
                            switch (curChType)
                            {
                                case BODY_PARSER_CHAR_TYPE.NORMAL_CHAR:
                                    body_status = BODY_PARSER_STATUS.READING_WORD;
                                    negative = false;
                                    buffer.Append(c); break;
                                case BODY_PARSER_CHAR_TYPE.MINUS:
                                    body_status = BODY_PARSER_STATUS.INIT_NEG_WORD;
                                    break;
                                case BODY_PARSER_CHAR_TYPE.DOUBLEQUOTE: //no minus
                                    // An empty pair "" outside a string is skipped as a whole and
                                    // does not open a string.
                                    if (body_parser_char_type(input[i + 1]) == BODY_PARSER_CHAR_TYPE.DOUBLEQUOTE)
                                    {
                                        i++; //ignore double quote
                                    }
                                    else
                                    {
                                        body_status = BODY_PARSER_STATUS.INIT_STRING;
                                    }
                                    break;
                            }
                            break;
                        // A minus followed by a delimiter is dropped, so "a - b" gives two
                        // positive words. A second minus or a quote after it is an error.
                        case BODY_PARSER_STATUS.INIT_NEG_WORD: //after the minus
                            switch (curChType)
                            {
                                case BODY_PARSER_CHAR_TYPE.NORMAL_CHAR:
                                    body_status = BODY_PARSER_STATUS.READING_WORD;
                                    negative = true;
                                    buffer.Append(c);
                                    break;
                                case BODY_PARSER_CHAR_TYPE.DELIMITER:
                                    body_status = BODY_PARSER_STATUS.INIT_WORD;
                                    break;
                                case BODY_PARSER_CHAR_TYPE.MINUS:
                                    body_status = BODY_PARSER_STATUS.ERROR; PRresult = PARSER_RESULT.DOUBLEMINUS;
                                    break;
                                case BODY_PARSER_CHAR_TYPE.DOUBLEQUOTE:
                                    body_status = BODY_PARSER_STATUS.ERROR; PRresult = PARSER_RESULT.MINUSANDDOUBLEQUOTE;
                                    break;
                            }
                            break;
                        // A minus inside a word is not kept: it ends the word once the next
                        // character arrives, so "e-mail" yields "e" and "mail".
                        case BODY_PARSER_STATUS.READING_WORD:
                            switch (curChType)
                            {
                                case BODY_PARSER_CHAR_TYPE.NORMAL_CHAR:
                                    buffer.Append(c); break;
                                case BODY_PARSER_CHAR_TYPE.DELIMITER:
                                    if (negative)
                                    { output.negative_words.AddUnique(buffer.ToString()); }
                                    else
                                    { output.positive_words.AddUnique(buffer.ToString()); output.positive_words_outside_string.AddUnique(buffer.ToString()); }
                                    buffer.Clear();
                                    body_status = BODY_PARSER_STATUS.INIT_WORD;
                                    break;
                                case BODY_PARSER_CHAR_TYPE.MINUS:
                                    body_status = BODY_PARSER_STATUS.INTERNAL_MINUS;
                                    break;
                                case BODY_PARSER_CHAR_TYPE.DOUBLEQUOTE:
                                    // A quote right after a word, as in foo"bar", ends the word
                                    // and opens a string.
                                    if (negative)
                                    { output.negative_words.AddUnique(buffer.ToString()); }
                                    else
                                    { output.positive_words.AddUnique(buffer.ToString()); output.positive_words_outside_string.AddUnique(buffer.ToString()); }
                                    buffer.Clear();
                                    body_status = BODY_PARSER_STATUS.INIT_STRING;
                                    break;
                            }
                            break;
                        // Further minus signs stay in this state, so "a--b" acts like "a-b". A
                        // quote here is an error.
                        case BODY_PARSER_STATUS.INTERNAL_MINUS:
                            switch (curChType)
                            {
                                case BODY_PARSER_CHAR_TYPE.DOUBLEQUOTE:
                                    body_status = BODY_PARSER_STATUS.ERROR; PRresult = PARSER_RESULT.MINUSANDDOUBLEQUOTE;
                                    break;
                                case BODY_PARSER_CHAR_TYPE.NORMAL_CHAR:
                                case BODY_PARSER_CHAR_TYPE.DELIMITER:
                                    if (negative)
                                    { output.negative_words.AddUnique(buffer.ToString()); }
                                    else
                                    { output.positive_words.AddUnique(buffer.ToString()); output.positive_words_outside_string.AddUnique(buffer.ToString()); }
                                    buffer.Clear();
                                    // The character that ended the word is read again in
                                    // INIT_WORD, so a normal character starts the next word there
                                    // with negative cleared.
                                    i--;
                                    body_status = BODY_PARSER_STATUS.INIT_WORD;
                                    break;
                            }
                            break;
                        // Between words inside quotes: delimiters and minus signs count only
                        // toward the exact string.
                        case BODY_PARSER_STATUS.INIT_STRING:
                            switch (curChType)
                            {
                                case BODY_PARSER_CHAR_TYPE.NORMAL_CHAR:
                                    body_status = BODY_PARSER_STATUS.WORD_IN_STRING;
                                    buffer.Append(c);
                                    buffer_exact_string.Append(c);
                                    break;
                                case BODY_PARSER_CHAR_TYPE.DELIMITER:
                                case BODY_PARSER_CHAR_TYPE.MINUS:
                                    buffer_exact_string.Append(c);
                                    break;
                                case BODY_PARSER_CHAR_TYPE.DOUBLEQUOTE:
                                    // A doubled quote inside a string adds one literal quote to
                                    // the exact string and keeps the string open.
                                    if (body_parser_char_type(input[i + 1]) == BODY_PARSER_CHAR_TYPE.DOUBLEQUOTE)
                                    {
                                        buffer_exact_string.Append(c);
                                        i++;
                                    }
                                    else
                                    {
                                        string curExactString = buffer_exact_string.ToString();

                                        // Empty quotes produce no exact string, but quotes holding
                                        // only delimiters, such as " ", do.
                                        if (curExactString != string.Empty)
                                        {
                                            output.exact_strings.AddUnique(curExactString);
                                            buffer_exact_string.Clear();
                                        }

                                        body_status = BODY_PARSER_STATUS.INIT_WORD;
                                    }
                                    break;
                            }
                            break;
                        case BODY_PARSER_STATUS.WORD_IN_STRING:
                            switch (curChType)
                            {
                                case BODY_PARSER_CHAR_TYPE.NORMAL_CHAR:
                                    buffer.Append(c);
                                    buffer_exact_string.Append(c);
                                    break;
                                // The word ends here and goes into positive_words and
                                // words_in_string. The delimiter or minus stays in the exact
                                // string.
                                case BODY_PARSER_CHAR_TYPE.DELIMITER:
                                case BODY_PARSER_CHAR_TYPE.MINUS:
                                    output.positive_words.AddUnique(buffer.ToString());
                                    output.words_in_string.AddUnique(buffer.ToString());

                                    buffer.Clear();
                                    body_status = BODY_PARSER_STATUS.INIT_STRING;
                                    buffer_exact_string.Append(c);
                                    continue;//Don't clear buffers and go forward
                                case BODY_PARSER_CHAR_TYPE.DOUBLEQUOTE:
                                    {
                                        // Both branches below reach the lines after them, which
                                        // add the current word to positive_words and empty the
                                        // word buffer.
                                        if (body_parser_char_type(input[i + 1]) == BODY_PARSER_CHAR_TYPE.DOUBLEQUOTE)
                                        {
                                            buffer_exact_string.Append(c);
                                            i++;
                                            body_status = BODY_PARSER_STATUS.INIT_STRING;
                                        }
                                        else
                                        {
                                            string curWord = buffer.ToString();
                                            string curExactString = buffer_exact_string.ToString();
                                            // The two buffers match only when the word was the
                                            // whole quoted text. For "foo" that means foo is
                                            // handled like a bare word. For "foo bar" the phrase
                                            // goes to exact_strings and bar joins words_in_string,
                                            // where foo already went when the space was read.
                                            if (!curWord.Equals(curExactString, StringComparison.OrdinalIgnoreCase))
                                            {
                                                output.exact_strings.AddUnique(curExactString);
                                                output.words_in_string.AddUnique(curWord);
                                            }
                                            else //the whole search has been on the string
                                            {
                                                output.positive_words_outside_string.AddUnique(curWord);
                                            }

                                            buffer_exact_string.Clear();
                                            body_status = BODY_PARSER_STATUS.INIT_WORD;
                                        }


                                        output.positive_words.AddUnique(buffer.ToString());
                                        buffer.Clear();
                                        break;
                                    }
                            }
                            break;
                    }
                }

                // Input ending inside quotes, such as 'a "b', is reported as an open string even
                // though no ERROR state was set.
                if (body_status == BODY_PARSER_STATUS.INIT_STRING || body_status == BODY_PARSER_STATUS.WORD_IN_STRING)
                {
                    PRresult = PARSER_RESULT.OPENSTRING;
                }

                if (PRresult != PARSER_RESULT.OK)
                {
                    switch (PRresult)
                    {
                        case PARSER_RESULT.DOUBLEMINUS: output.error = Resources.double_minus_sign_found; break;
                        case PARSER_RESULT.MINUSANDDOUBLEQUOTE: output.error = Resources.double_quote_following_minus_s; break;
                        case PARSER_RESULT.OPENSTRING: output.error = Resources.an_exact_string_was_not_closed; break;
                        default: output.error = PRresult.ToString(); break;
                    }
                }
                else //OK
                {
                    // Records a word still in the buffer when the scan ends, using the same
                    // negative rule as the loop.
                    string curWord = buffer.ToString();

                    if (curWord != string.Empty)
                    {
                        if (negative)
                        { output.negative_words.AddUnique(curWord); }
                        else
                        { output.positive_words.AddUnique(curWord); output.positive_words_outside_string.AddUnique(curWord); }
                    }

                    // Example: for foo "foo bar" baz, positive_words_outside_string is [foo, baz]
                    // and words_in_string is [foo, bar], so this gives [baz]. It is set only on
                    // success.
                    output.positive_words_exclusively_outside_string = output.positive_words_outside_string.Except(output.words_in_string).ToList();
                }
            }

            return PRresult;
        }

        /// <summary>
        /// Punctuation, whitespace, the no-break space and the typographic apostrophe split words.
        /// Characters not listed, such as letters, digits, '_', '#', '@' or '&amp;', count as part
        /// of a word.
        /// </summary>
        private static bool isDelimiter(char c)
        {
            return ",.;:!() ’{}\t\n\r'+/<=>?[\\]^`|§\u00A0".IndexOf(c) >= 0;
        }

        /// <summary>
        /// The delimiter test comes first. Of the remaining characters, only '"', '-' and NUL get
        /// their own class, and all others are normal.
        /// </summary>
        private static BODY_PARSER_CHAR_TYPE body_parser_char_type(char c)
        {
            BODY_PARSER_CHAR_TYPE curChType = BODY_PARSER_CHAR_TYPE.NORMAL_CHAR;

            if (isDelimiter(c))
            {
                return BODY_PARSER_CHAR_TYPE.DELIMITER;
            }

            switch (c)
            {
                case '"':
                    curChType = BODY_PARSER_CHAR_TYPE.DOUBLEQUOTE;
                    break;
                case '-':
                    curChType = BODY_PARSER_CHAR_TYPE.MINUS;
                    break;
                case ' ':
                    curChType = BODY_PARSER_CHAR_TYPE.DELIMITER;
                    break;
                case '\0':
                    curChType = BODY_PARSER_CHAR_TYPE.NULL;
                    break;
                default:
                    curChType = BODY_PARSER_CHAR_TYPE.NORMAL_CHAR;
                    break;
            }

            return curChType;
        }
    }
}
