/*
 * Gives the partial Alert entity three more properties under tal_-prefixed names. Each one reads
 * and writes a field of the class directly, with no checks or conversion. A value set through one
 * name is what the matching field holds.
 */
namespace ELVATEC.Data
{
	using System;
	using System.Data.Entity;
	using System.Data.Entity.ModelConfiguration;
	using System.Data.Entity.Core.EntityClient;
	using System.Data.Entity.Core.Objects;
	using System.Data.Entity.Core.Objects.DataClasses;
	using System.Data.SqlTypes;
	using System.Linq.Expressions;
	using telnorix.EntityBase;
	using telnorix.EntityBase.Interfaces;
	using PostSharp.Aspects;
	using PostSharp.Aspects.Advices;
    
    /// <summary>
    ///Alerta - Alert
    /// </summary>
    public partial class Alert :  IDetectChangesEntity
    {
    	/// <summary>
    	///Descripción - Description
    	/// </summary>
    	public string tal_description
    	{
             get
             {  
                 // Returns description2 unchanged, so a null or empty value passes straight
                 // through.
                 return description2;
             } 
             set
             {   
                 description2 = value;
             }
    	}

    	/// <summary>
    	///Es Borrador - Is Draft
    	/// </summary>
    	public short tal_is_draft
    	{
             get
             {  
                 return isDraft;
             } 
             set
             {   
                 // Stores any short value as given; nothing here limits its range.
                 isDraft = value;
             }
    	}

    	/// <summary>
    	///Otros Medios - Alert Media Other
    	/// </summary>
    	public string tal_alert_media_other
    	{
             get
             {  
                 return alertMediaOther;
             } 
             set
             {   
                 // Assigning null is allowed and simply clears alertMediaOther.
                 alertMediaOther = value;
             }
    	}

    }
}
