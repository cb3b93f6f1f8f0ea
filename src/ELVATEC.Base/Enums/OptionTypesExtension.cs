/*
 * Maps each OptionTypes value to the CLR type its stored setting uses, so callers know whether to
 * treat the value as a number or as text. The one extension method has a single switch that
 * reassigns a result variable and then returns it once at the end. Members that the switch does
 * not list, and numeric values cast to OptionTypes outside the enum, fall back to string.
 */
using System;
using PostSharp.Aspects;
using synotra.AppFramework;

namespace ELVATEC.Base.Enums
{
    public static class OptionTypesExtension
    {
        [Info]
        [ApplyAOP]
        public static Type GetOptionType(this OptionTypes value)
        {
            // String is the fallback, so any OptionTypes member without a case below yields
            // typeof(string); a new setting that must be read as an int needs its own case added.
            Type result = typeof(string);

            // No case returns early; each only reassigns result and breaks, so every path ends at
            // the single return below.
            switch (value)
            {
                // The result is int for this count-like setting; for example, calling
                // OptionTypes.OPT_ACC_NUM_ITEM_TO_DISPLAY.GetOptionType() returns typeof(int).
                case OptionTypes.OPT_ACC_NUM_ITEM_TO_DISPLAY:
                    result = typeof(int);
                    break;

                // Explicit string cases such as this one give the same result as the fallback, but
                // they list the member as known text.
                case OptionTypes.OPT_ACC_MSG_MULTIPART_FORMAT:
                    result = typeof(string);
                    break;

                case OptionTypes.OPT_ACC_SHOW_PREV_PANE_HEADER:
                    result = typeof(int);
                    break;

                case OptionTypes.OPT_ACC_LOCAL_DATE_FORMAT:
                    result = typeof(string);
                    break;

                case OptionTypes.OPT_ACC_LOCAL_NUMBER_FORMAT:
                    result = typeof(string);
                    break;

                case OptionTypes.OPT_ACC_LOCAL_FIRST_WEEK_DAY:
                    result = typeof(int);
                    break;

                case OptionTypes.OPT_ACC_SEND_FULL_HEADERS:
                    result = typeof(int);
                    break;

                case OptionTypes.OPT_ACC_SHOW_TIPS:
                    result = typeof(int);
                    break;

                case OptionTypes.OPT_ACC_LAST_TIP:
                    result = typeof(int);
                    break;

                case OptionTypes.OPT_ACC_VIEW_TAB_DO_GENER:
                    result = typeof(int);
                    break;

                case OptionTypes.OPT_ACC_VIEW_TAB_DO_ADMIN:
                    result = typeof(int);
                    break;

                case OptionTypes.OPT_ACC_VIEW_TAB_DO_OPTIO:
                    result = typeof(int);
                    break;

                case OptionTypes.OPT_ACC_BUT_ONLY_IMAGES:
                    result = typeof(int);
                    break;

                case OptionTypes.OPT_ACC_SHOW_SEND:
                    result = typeof(int);
                    break;

                case OptionTypes.OPT_ACC_SHOW_TO_INBOX:
                    result = typeof(int);
                    break;

                case OptionTypes.OPT_ACC_SHOW_OPEN:
                    result = typeof(int);
                    break;

                case OptionTypes.OPT_ACC_SHOW_PRINT:
                    result = typeof(int);
                    break;

                case OptionTypes.OPT_ACC_SHOW_DOWNLOAD:
                    result = typeof(int);
                    break;

                case OptionTypes.OPT_ACC_SHOW_HEADER:
                    result = typeof(int);
                    break;

                case OptionTypes.OPT_ACC_SHOW_EXPORT:
                    result = typeof(int);
                    break;

                case OptionTypes.OPT_ACC_ATTACHMENT_FORMAT:
                    result = typeof(string);
                    break;

                case OptionTypes.OPT_ACC_ENTIRE_WORD_SEARCH:
                    result = typeof(int);
                    break;

                // This member is typed as string rather than int, so callers get the raw text and
                // must read it themselves.
                case OptionTypes.OPT_SEARCH_COLS_WIDTH:
                    result = typeof(string);
                    break;

                case OptionTypes.OPT_MOST_USED_WORDS_NUM:
                    result = typeof(int);
                    break;

                case OptionTypes.OPT_SHOW_MESSAGE_PREVIEW:
                    result = typeof(int);
                    break;

                case OptionTypes.OPT_ENABLE_EXPORT_SPLIT:
                    result = typeof(int);
                    break;

                case OptionTypes.OPT_EXPORT_SPLIT_SIZE:
                    result = typeof(int);
                    break;

                case OptionTypes.OPT_LOGIN_AUDITING_NUM_RESULTS:
                    result = typeof(int);
                    break;
                
                // The doubled OPT_OPT_ prefix belongs to the enum member name itself, and this
                // case must match it exactly.
                case OptionTypes.OPT_OPT_BAD_MESSAGES_NUM_RESULTS:
                    result = typeof(int);
                    break;
            }

            // Unlisted values reach this point still holding typeof(string).
            return result;
        }
    }
}
