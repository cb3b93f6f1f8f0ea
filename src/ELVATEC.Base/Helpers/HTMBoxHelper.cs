/*
 * Builds HTML fragments and format templates styled with a control's font and an optional
 * background color. The constructor computes every string once and the properties only expose
 * them. BaseHTML expects content in slot {0}; ScriptHTML and ScriptHTMLNoScroll expect script in
 * {0} and body content in {1}.
 */
using System;
using System.Runtime.InteropServices;
using Gizmox.WebGUI.Forms;
using PostSharp.Aspects;

namespace ELVATEC.Base.Helpers
{
    public class HTMBoxHelper
    {
        private string _fontFamily;
        private string _fontSize;
        private string _emptyHTML;
        private string _baseHTML;
        private string _scriptHTML;
        private string _scriptHTMLNoScroll;

        public string FontFamily
        {
            get { return _fontFamily; }
        }

        public string FontSize
        {
            get { return _fontSize; }
        }

        public string EmptyHTML
        {
            get { return _emptyHTML; }
        }

        public string BaseHTML
        {
            get { return _baseHTML; }
        }

        public string ScriptHTML
        {
            get { return _scriptHTML; }
        }

        public string ScriptHTMLNoScroll
        {
            get { return _scriptHTMLNoScroll; }
        }

        /// <summary>
        /// When color is omitted it arrives as null, which string.Format writes as an empty string
        /// in the CSS.
        /// </summary>
        public HTMBoxHelper(Control control, [Optional]string color)
        {
            _fontFamily = control.Font.FontFamily.Name;
            // The size is formatted with the current culture, so a comma decimal becomes a dot for
            // CSS, e.g. 8,25 gives "8.25pt".
            _fontSize = control.Font.Size.ToString().Replace(",", ".");
            _fontSize += "pt";
            
            var opendiv = string.Format("<div style='whidth:100%;height:100%;margin:0px;padding:5px;background-color:{0};font-family:{1};font-size:{2};overflow-y:auto;'>", color, _fontFamily, _fontSize);
            var closediv = "</div>";

            _emptyHTML = string.Format("{0}{1}", opendiv, closediv);
            // The literal "{0}" survives formatting, so BaseHTML is itself a format string for
            // string.Format(BaseHTML, content).
            _baseHTML = string.Format("{0}{1}{2}", opendiv, "{0}", closediv);

            var scriptOpen = "<script>{0}</script><body style='background-color:{1};font-family:{2};font-size:{3};'>";
            var scriptOpenHidenScroll = "<script>{0}</script><body style='background-color:{1};font-family:{2};font-size:{3};overflow:hidden;'>";
            
            // Passing "{0}" keeps the script slot open, and the next line appends "{1}" for the
            // body content.
            var script = string.Format(scriptOpen, "{0}", color, _fontFamily, _fontSize);
            _scriptHTML = string.Format("{0}{1}{2}", script, "{1}", closediv);

            var scriptNoScroll = string.Format(scriptOpenHidenScroll, "{0}", color, _fontFamily, _fontSize);
            _scriptHTMLNoScroll = string.Format("{0}{1}{2}", scriptNoScroll, "{1}", closediv);
        }
    }
}
