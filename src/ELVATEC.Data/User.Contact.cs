/*
 * Adds three properties to User that hold no state of their own; each getter and setter passes
 * straight through to another field, so both names always show the same value.
 */
using System.Data.Entity;
using System.Data.Entity.Spatial;
using System.Runtime.CompilerServices;
using telnorix.EntityBase;
using telnorix.Base;
using telnorix.Base.Helpers;
using System.Data.Entity.Core.Objects.DataClasses;
using telnorix.EntityBase.Interfaces;
using Gurock.SmartInspect;
using PostSharp.Aspects;

namespace ELVATEC.Data
{
    public partial class User : IDetectChangesEntity
    {

        [MethodLog]
        public short usr_is_present
        {
            get { return priority; }
            set
            {
                // Writes priority as given, with no range check.
                priority = value;
           }
        }

        [MethodLog]
        public string usr_email
        {
            get { return department; }
            set
            {
                // Stores into department as given, null included.
                department = value;
          }
        }

        [MethodLog]
        public string usr_mobile_number
        {
            get { return title; }
            set
            {
                // Stores into title as given, null included.
                title = value;
                }
        }

    }
}
