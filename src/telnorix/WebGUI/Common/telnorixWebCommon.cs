namespace telnorix.WebGUI.Common
{
    /// <summary>
    /// Values shared by the web controls.
    /// </summary>
    public class telnorixWebCommon
    {
        /// <summary>
        /// State of a check box filter.
        /// </summary>
        public enum checkStatus
        {
            Unchecked = 0,
            Checked = 1
        }
    }
}
