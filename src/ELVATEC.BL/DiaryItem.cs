/*
 * Holds one diary record as a mutable data object whose properties read and write private backing
 * fields directly, with no validation or change notification.
 */
using System;
using PostSharp.Aspects;

namespace ELVATEC.BL
{
    public class DiaryItem 
    {
        private int _ID;
        /// <summary>
        /// Until assigned, this stays at DateTime.MinValue and the string fields below stay null,
        /// since no constructor sets them.
        /// </summary>
        private DateTime _DateInsert;
        private string _Event;
        private string _Alert;
        private string _Description;
        private string _ReportDescription;
        /// <summary>
        /// Starts at 0 and is an int rather than a bool, so any integer value is stored as given.
        /// </summary>
        private int _DataChangedOnDB = 0;
        /// <summary>
        /// Typed as object, so readers must cast it back to the type they stored; it is null until
        /// set.
        /// </summary>
        private object _RefObject = null;  

        /// <summary>
        /// 序号
        /// </summary>
        public int ID { get { return _ID; } set { _ID = value; } }
        /// <summary>
        /// 日期
        /// </summary>
        public DateTime DateInsert { get { return _DateInsert; } set { _DateInsert = value; } }
        /// <summary>
        /// 事件
        /// </summary>
        public string Event { get { return _Event; } set { _Event = value; } }
        /// <summary>
        /// 告警
        /// </summary>
        public string Alert { get { return _Alert; } set { _Alert = value; } }
        /// <summary>
        /// 说明
        /// </summary>
        public string Description { get { return _Description; } set { _Description = value; } }
        public string ReportDescription { get { return _ReportDescription; } set { _ReportDescription = value; } }
        public int DataChangedOnDB { get { return _DataChangedOnDB; } set { _DataChangedOnDB = value; } }
        public object RefObject { get { return _RefObject; } set { _RefObject = value; } }
    }
}
