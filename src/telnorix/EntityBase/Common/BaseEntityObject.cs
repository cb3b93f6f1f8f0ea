namespace telnorix.EntityBase.Common
{
    /// <summary>
    /// An entity reduced to an id, a description and the object itself (e.g. a combo box item).
    /// </summary>
    public class BaseEntityObject
    {
        public int ID { get; set; }

        public string EntityDescription { get; set; }

        public object ObjectData { get; set; }

        /// <summary>
        /// The text shown for the entity: its description.
        /// </summary>
        public string EntityValue
        {
            get { return EntityDescription; }
        }

        public override string ToString()
        {
            return EntityDescription;
        }
    }
}
