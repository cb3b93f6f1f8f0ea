/*
 * Static checks that read a WebGUI TextBox's text and report whether it is a number, an integer or
 * non-empty, or return its parsed integer with -1 as the failure value; CheckEmail instead tests a
 * plain string. Each control check compares the exact runtime type, so a TextBox subclass or any
 * other control fails.
 */
using System;
using Gizmox.WebGUI.Forms;
using System.Text.RegularExpressions;

namespace ELVATEC.Base.Helpers
{
    public class ValidationHelper
    {
        public static Boolean CheckNumber(Control ctrl)
        {
            if (ctrl.GetType() == typeof(TextBox))
            {
                string text = ((TextBox)ctrl).Text;
                int digits;
                float floats;
                // If the integer parse fails, float.TryParse still accepts decimal text such as
                // 2.5, using the current culture's separators.
                if (int.TryParse(text, out digits))
                    return true;
                else if (float.TryParse(text, out floats))
                    return true;
                else
                    return false;
                
            }

            return false;
        }

        public static Boolean CheckInteger(Control ctrl)
        {
            if (ctrl.GetType() == typeof(TextBox))
            {
                string text = ((TextBox)ctrl).Text;
                int digits;
                if (text != null && int.TryParse(text, out digits))
                    return true;
                else
                    return false;
            }

            return false;
        }

        public static bool CheckInteger(Control ctrl, bool positive)
        {
            if (ctrl.GetType() == typeof(TextBox))
            {
                string text = ((TextBox)ctrl).Text;
                int digits;

                if (text != null && int.TryParse(text, out digits))
                {
                    // With positive set, zero still passes because only negatives are rejected;
                    // with it unset, any integer passes.
                    if (!positive || digits >= 0)
                    {
                        return true;
                    }
                }
                
            }

            return false;
        }

        public static int CheckAndGetInteger(Control ctrl)
        {
            if (ctrl.GetType() == typeof(TextBox))
            {
                string text = ((TextBox)ctrl).Text;
                int digits;

                // Unlike the overload above, zero is rejected here, so "0" returns -1 just like
                // unparseable text.
                if (text != null && int.TryParse(text, out digits) && digits > 0)
                {
                    return digits;
                }
                else
                {
                    return -1;
                }
            }

            return -1;
        }

        public static int CheckAndGetIntegerValue(Control ctrl)
        {
            if (ctrl.GetType() == typeof(TextBox))
            {
                string text = ((TextBox)ctrl).Text;
                int digits = -1;
                // TryParse writes 0 on failure, so this reset restores -1 as the failure value;
                // null text keeps the initial -1. Text "-1" also yields -1, which callers cannot
                // tell from failure.
                if (text != null && !int.TryParse(text, out digits))
                    digits = -1;
                return digits;
            }
            return -1;
        }
        

        

        public static Boolean CheckNotEmpty(Control ctrl)
        {


            if (ctrl.GetType() == typeof(TextBox))
            {
                return !string.IsNullOrEmpty(((TextBox)ctrl).Text);
                
            }


            return false; 
        }

 

        public static Boolean CheckEmail(string inputEmail)
        {
            Regex re = new Regex(@"^[A-Z0-9._%+-]+@[A-Z0-9.-]+\.[A-Z]{2,}$", RegexOptions.IgnoreCase);
            return re.IsMatch(inputEmail);
        }
 
 
         
    }
}
