/*
 * Gives typed read and write access to user option values kept as strings in the shared _options
 * collection, which is indexed by OptionTypes and holds records with an opt_option_value field.
 * Integer options are parsed with int.Parse on every read and written back with ToString. String
 * options are returned and stored unchanged. The public properties and the numbered private
 * Get/Set helpers work on the same records, so a write through one is seen at once by every other
 * accessor for that key. The cross-mapping helpers turn a stored record's integer key into the
 * OptionTypes value used to index _options.
 */
using ELVATEC.Base.Interfaces;
using ELVATEC.Data;
using ELVATEC.Base.Enums;
using telnorix.Base;

namespace ELVATEC.BL.UserOptionsConfig
{
    /// <summary>
    /// Implements IUserOptions.  
    /// Provides an access point to the options.  
    /// </summary>
    public partial class UserOptions : IUserOptions
    {
        /// <summary>
        /// Value is re-parsed from the stored string on every get, so a record edited elsewhere,
        /// for example through SetIntOptionValue27, is seen here at once.
        /// </summary>
        public int ExportSplitSize
        {
            get
            {
                // int.Parse uses the current culture and fails with FormatException when the text
                // is not an integer, e.g. "", "1.5" or "abc", and with OverflowException when it
                // is outside the Int32 range; "512" or " 512 " yields 512.
                return int.Parse(_options[OptionTypes.EXPORT_SPLIT_SIZE].opt_option_value);
            }
            set
            {
                // Written with ToString, so the next get round-trips the same number, e.g. 1024 is
                // stored as "1024" and read back as 1024.
                _options[OptionTypes.EXPORT_SPLIT_SIZE].opt_option_value = value.ToString();
            }
        }

        /// <summary>
        /// Same string-backed pattern as ExportSplitSize, on the LOGIN_AUDITING_NUM_RESULTS record.
        /// </summary>
        public int LoginAuditingNumResults
        {
            get
            {
                return int.Parse(_options[OptionTypes.LOGIN_AUDITING_NUM_RESULTS].opt_option_value);
            }
            set
            {
                _options[OptionTypes.LOGIN_AUDITING_NUM_RESULTS].opt_option_value = value.ToString();
            }
        }

        /// <summary>
        /// Same string-backed pattern, on the OPT_BAD_MESSAGES_NUM_RESULTS record.
        /// </summary>
        public int OptBadMessagesNumResults
        {
            get
            {
                return int.Parse(_options[OptionTypes.OPT_BAD_MESSAGES_NUM_RESULTS].opt_option_value);
            }
            set
            {
                _options[OptionTypes.OPT_BAD_MESSAGES_NUM_RESULTS].opt_option_value = value.ToString();
            }
        }

        #region Cross-Mapping

        /// <summary>
        /// Casts the record's sot_key straight to the enum, so the integer keys must line up with
        /// the OptionTypes underlying values; C# does not check the cast, and a key with no
        /// matching member gives an unnamed enum value rather than an error.
        /// </summary>
        private static OptionTypes OptionTypeFromSysOptionType(SysOptionType x)
        {
            return (OptionTypes)x.sot_key;
        }

        /// <summary>
        /// Same mapping for Option records, using opt_option_id as the enum value; a record whose
        /// id is 7 maps to (OptionTypes)7.
        /// </summary>
        private static OptionTypes OptionTypeFromOption(Option x)
        {
            return (OptionTypes)x.opt_option_id;
        }
        #endregion

        #region Specific Options

        /// <summary>
        /// Hands the AccLocalNumberFormat text to EnumHelper together with
        /// default(LocalNumberFormats), the enum value whose underlying number is zero.
        /// </summary>
        private LocalNumberFormats ParseLocalNumberFormat()
        {
            return EnumHelper.GetEnumMemberByDescription<LocalNumberFormats>(AccLocalNumberFormat, default(LocalNumberFormats));
        }

        /// <summary>
        /// Overwrites the ACCOUNTING_NUM_ITEM_TO_DISPLAY text; GetIntOptionValue1 reads it back by
        /// parsing.
        /// </summary>
        private void SetIntOptionValue1(int value)
        {
            _options[OptionTypes.ACCOUNTING_NUM_ITEM_TO_DISPLAY].opt_option_value = value.ToString();
        }

        /// <summary>
        /// Throws as int.Parse does when the stored text is not a valid Int32.
        /// </summary>
        private int GetIntOptionValue1()
        {
            return int.Parse(_options[OptionTypes.ACCOUNTING_NUM_ITEM_TO_DISPLAY].opt_option_value);
        }

        /// <summary>
        /// Returns the stored text as is, with no parsing or validation.
        /// </summary>
        private string GetStringOptionValue2()
        {
            return _options[OptionTypes.MSG_MULTIPART_FORMAT].opt_option_value;
        }

        /// <summary>
        /// Calling ToString on a null string argument throws NullReferenceException, so null cannot
        /// be stored through this setter; the same holds for every string setter below.
        /// </summary>
        private void SetStringOptionValue2(string value)
        {
            _options[OptionTypes.MSG_MULTIPART_FORMAT].opt_option_value = value.ToString();
        }

        private void SetIntOptionValue3(int value)
        {
            _options[OptionTypes.SHOW_PREV_PANE_HEADER].opt_option_value = value.ToString();
        }

        /// <summary>
        /// Parsed on each call, like every integer getter in this region.
        /// </summary>
        private int GetIntOptionValue3()
        {
            return int.Parse(_options[OptionTypes.SHOW_PREV_PANE_HEADER].opt_option_value);
        }

        private string GetStringOptionValue4()
        {
            // LOCAL_DATE_FORMAT is kept as raw text and never parsed here.
            return _options[OptionTypes.LOCAL_DATE_FORMAT].opt_option_value;
        }

        private void SetStringOptionValue4(string value)
        {
            _options[OptionTypes.LOCAL_DATE_FORMAT].opt_option_value = value.ToString();
        }

        private string GetStringOptionValue5()
        {
            // Returns the text that ParseLocalNumberFormat-style lookups work from.
            return _options[OptionTypes.ACCOUNTING_LOCAL_NUMBER_FORMAT].opt_option_value;
        }

        private void SetStringOptionValue5(string value)
        {
            _options[OptionTypes.ACCOUNTING_LOCAL_NUMBER_FORMAT].opt_option_value = value.ToString();
        }

        private int GetIntOptionValue6()
        {
            // Throws FormatException if the stored day text is empty or non-numeric.
            return int.Parse(_options[OptionTypes.LOCAL_FIRST_WEEK_DAY].opt_option_value);
        }

        private void SetIntOptionValue6(int value)
        {
            _options[OptionTypes.LOCAL_FIRST_WEEK_DAY].opt_option_value = value.ToString();
        }

        private int GetIntOptionValue7()
        {
            return int.Parse(_options[OptionTypes.SEND_FULL_HEADERS].opt_option_value);
        }

        private void SetIntOptionValue7(int value)
        {
            _options[OptionTypes.SEND_FULL_HEADERS].opt_option_value = value.ToString();
        }

        private void SetIntOptionValue8(int value)
        {
            _options[OptionTypes.SHOW_TIPS].opt_option_value = value.ToString();
        }

        private int GetIntOptionValue8()
        {
            return int.Parse(_options[OptionTypes.SHOW_TIPS].opt_option_value);
        }

        /// <summary>
        /// Each LAST_TIP read parses the current text, so a SetIntOptionValue9 call is visible
        /// immediately.
        /// </summary>
        private int GetIntOptionValue9()
        {
            return int.Parse(_options[OptionTypes.LAST_TIP].opt_option_value);
        }

        private void SetIntOptionValue9(int value)
        {
            _options[OptionTypes.LAST_TIP].opt_option_value = value.ToString();
        }

        private void SetIntOptionValue10(int value)
        {
            _options[OptionTypes.VIEW_TAB_DO_GENER].opt_option_value = value.ToString();
        }

        private int GetIntOptionValue10()
        {
            return int.Parse(_options[OptionTypes.VIEW_TAB_DO_GENER].opt_option_value);
        }

        private int GetIntOptionValue11()
        {
            return int.Parse(_options[OptionTypes.VIEW_TAB_DO_ADMIN].opt_option_value);
        }

        private void SetIntOptionValue11(int value)
        {
            _options[OptionTypes.VIEW_TAB_DO_ADMIN].opt_option_value = value.ToString();
        }

        private int GetIntOptionValue12()
        {
            return int.Parse(_options[OptionTypes.ACCOUNTING_VIEW_TAB_DO_OPTIO].opt_option_value);
        }

        private void SetIntOptionValue12(int value)
        {
            _options[OptionTypes.ACCOUNTING_VIEW_TAB_DO_OPTIO].opt_option_value = value.ToString();
        }

        private int GetIntOptionValue13()
        {
            return int.Parse(_options[OptionTypes.ACCOUNTING_BUT_ONLY_IMAGES].opt_option_value);
        }

        private void SetIntOptionValue13(int value)
        {
            _options[OptionTypes.ACCOUNTING_BUT_ONLY_IMAGES].opt_option_value = value.ToString();
        }

        private int GetIntOptionValue14()
        {
            return int.Parse(_options[OptionTypes.ACCOUNTING_SHOW_SEND].opt_option_value);
        }

        private void SetIntOptionValue14(int value)
        {
            _options[OptionTypes.ACCOUNTING_SHOW_SEND].opt_option_value = value.ToString();
        }

        private void SetIntOptionValue15(int value)
        {
            _options[OptionTypes.ACCOUNTING_SHOW_TO_INBOX].opt_option_value = value.ToString();
        }

        private int GetIntOptionValue15()
        {
            return int.Parse(_options[OptionTypes.ACCOUNTING_SHOW_TO_INBOX].opt_option_value);
        }

        private int GetIntOptionValue16()
        {
            return int.Parse(_options[OptionTypes.ACCOUNTING_SHOW_OPEN].opt_option_value);
        }

        private void SetIntOptionValue16(int value)
        {
            _options[OptionTypes.ACCOUNTING_SHOW_OPEN].opt_option_value = value.ToString();
        }

        private void SetIntOptionValue17(int value)
        {
            _options[OptionTypes.ACCOUNTING_SHOW_PRINT].opt_option_value = value.ToString();
        }

        private int GetIntOptionValue17()
        {
            return int.Parse(_options[OptionTypes.ACCOUNTING_SHOW_PRINT].opt_option_value);
        }

        private int GetIntOptionValue18()
        {
            return int.Parse(_options[OptionTypes.ACCOUNTING_SHOW_DOWNLOAD].opt_option_value);
        }

        private void SetIntOptionValue18(int value)
        {
            _options[OptionTypes.ACCOUNTING_SHOW_DOWNLOAD].opt_option_value = value.ToString();
        }

        private int GetIntOptionValue19()
        {
            return int.Parse(_options[OptionTypes.ACCOUNTING_SHOW_HEADER].opt_option_value);
        }

        private void SetIntOptionValue19(int value)
        {
            _options[OptionTypes.ACCOUNTING_SHOW_HEADER].opt_option_value = value.ToString();
        }

        private int GetIntOptionValue20()
        {
            return int.Parse(_options[OptionTypes.ACCOUNTING_SHOW_EXPORT].opt_option_value);
        }

        private void SetIntOptionValue20(int value)
        {
            _options[OptionTypes.ACCOUNTING_SHOW_EXPORT].opt_option_value = value.ToString();
        }

        private string GetStringOptionValue21()
        {
            // String option, returned exactly as stored.
            return _options[OptionTypes.ACCOUNTING_ATTACHMENT_FORMAT].opt_option_value;
        }

        private void SetStringOptionValue21(string value)
        {
            _options[OptionTypes.ACCOUNTING_ATTACHMENT_FORMAT].opt_option_value = value.ToString();
        }

        private void SetIntOptionValue22(int value)
        {
            _options[OptionTypes.ACCOUNTING_ENTIRE_WORD_SEARCH].opt_option_value = value.ToString();
        }

        private int GetIntOptionValue22()
        {
            return int.Parse(_options[OptionTypes.ACCOUNTING_ENTIRE_WORD_SEARCH].opt_option_value);
        }

        private string GetStringOptionValue23()
        {
            // SEARCH_COLS_WIDTH is held as a single string here; any splitting into columns
            // happens outside these accessors.
            return _options[OptionTypes.SEARCH_COLS_WIDTH].opt_option_value;
        }

        private void SetStringOptionValue23(string value)
        {
            _options[OptionTypes.SEARCH_COLS_WIDTH].opt_option_value = value.ToString();
        }

        private void SetIntOptionValue24(int value)
        {
            _options[OptionTypes.MOST_USED_WORDS_NUM].opt_option_value = value.ToString();
        }

        private int GetIntOptionValue24()
        {
            // Parses MOST_USED_WORDS_NUM on each call; an out-of-range value such as "99999999999"
            // throws OverflowException.
            return int.Parse(_options[OptionTypes.MOST_USED_WORDS_NUM].opt_option_value);
        }

        private int GetIntOptionValue25()
        {
            return int.Parse(_options[OptionTypes.SHOW_MESSAGE_PREVIEW].opt_option_value);
        }

        private void SetIntOptionValue25(int value)
        {
            _options[OptionTypes.SHOW_MESSAGE_PREVIEW].opt_option_value = value.ToString();
        }

        /// <summary>
        /// ENABLE_EXPORT_SPLIT is stored apart from EXPORT_SPLIT_SIZE; the two records are read and
        /// written independently.
        /// </summary>
        private int GetIntOptionValue26()
        {
            return int.Parse(_options[OptionTypes.ENABLE_EXPORT_SPLIT].opt_option_value);
        }

        private void SetIntOptionValue26(int value)
        {
            _options[OptionTypes.ENABLE_EXPORT_SPLIT].opt_option_value = value.ToString();
        }

        /// <summary>
        /// Reads the same EXPORT_SPLIT_SIZE record as the ExportSplitSize property, so both always
        /// return the same value.
        /// </summary>
        private int GetIntOptionValue27()
        {
            return int.Parse(_options[OptionTypes.EXPORT_SPLIT_SIZE].opt_option_value);
        }

        /// <summary>
        /// Shares storage with the ExportSplitSize setter; setting 2048 here makes ExportSplitSize
        /// return 2048.
        /// </summary>
        private void SetIntOptionValue27(int value)
        {
            _options[OptionTypes.EXPORT_SPLIT_SIZE].opt_option_value = value.ToString();
        }

        /// <summary>
        /// Shares the LOGIN_AUDITING_NUM_RESULTS record with the LoginAuditingNumResults property.
        /// </summary>
        private void SetIntOptionValue28(int value)
        {
            _options[OptionTypes.LOGIN_AUDITING_NUM_RESULTS].opt_option_value = value.ToString();
        }

        private int GetIntOptionValue28()
        {
            return int.Parse(_options[OptionTypes.LOGIN_AUDITING_NUM_RESULTS].opt_option_value);
        }

        /// <summary>
        /// Shares the OPT_BAD_MESSAGES_NUM_RESULTS record with the OptBadMessagesNumResults
        /// property.
        /// </summary>
        private void SetIntOptionValue29(int value)
        {
            _options[OptionTypes.OPT_BAD_MESSAGES_NUM_RESULTS].opt_option_value = value.ToString();
        }

        private int GetIntOptionValue29()
        {
            // Parses the same text that OptBadMessagesNumResults reads, so both give the same
            // result or throw the same way.
            return int.Parse(_options[OptionTypes.OPT_BAD_MESSAGES_NUM_RESULTS].opt_option_value);
        }
        #endregion
    }
}
