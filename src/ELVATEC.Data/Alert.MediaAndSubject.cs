/*
 * Adds three pass-through properties to the Alert class, each reading and writing one Alert field
 * directly, with no validation.
 */
#pragma warning disable 1591

namespace ELVATEC.Data
{
  using System;

  public partial class Alert : telnorix.EntityBase.Interfaces.IDetectChangesEntity
  {
    public System.Nullable<int> tal_alert_media_id
    {
      get { return this.alertMediaId; }
      set { this.alertMediaId = value; }
    }

    /// <summary>
    /// The value is kept in the description field, not a protocol-named one, so it shares storage
    /// with whatever else uses that field.
    /// </summary>
    public string tal_sender_protocol
    {
      get { return this.description; }
      set { this.description = value; }
    }

    public string tal_subject
    {
      get { return this.subject; }
      set { this.subject = value; }
    }
  }
}

#pragma warning restore 1591
