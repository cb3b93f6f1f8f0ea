using System;

using System.Data.Entity.Core.Objects.DataClasses;
using System.Data.Entity;

using telnorix.EntityBase.Interfaces;
using telnorix.EntityBase.Common;

namespace ELVATEC.Data
{
    /// <summary>
    /// 对象“用户”。
    /// </summary>
///<summary>用户</summary>
public partial class User : telnorix.EntityBase.Interfaces.IDetectChangesEntity {

    ///<summary>是否删除</summary>
    public global::System.Int16 usr_is_deleted {
    	get {
			// The value is boxed into Object and unboxed on the next line, and that cast needs the
			// boxed value to be exactly Int16; a null there would throw, while any other type
			// would throw InvalidCastException.
			Object __telnorixResult__ = isDeleted;
			return (global::System.Int16)__telnorixResult__;

    	}
    	set {
			isDeleted = value;
    	}
    }

    ///<summary>删除时间</summary>
    public System.Nullable<global::System.DateTime> usr_deleting_date {
    	get {
			Object __telnorixResult__ = deletingDate;
			// A null deletingDate boxes to a null reference, and unboxing it to Nullable<DateTime>
			// gives null instead of throwing.
			return (System.Nullable<global::System.DateTime>)__telnorixResult__;

    	}
    	set {
			deletingDate = value;
    	}
    }

    ///<summary>操作人</summary>
    public System.Nullable<global::System.Int32> usr_deleting_agent {
    	get {
			Object __telnorixResult__ = deletingAgent;
			return (System.Nullable<global::System.Int32>)__telnorixResult__;

    	}
    	set {
			deletingAgent = value;
    	}
    }
}
 }
