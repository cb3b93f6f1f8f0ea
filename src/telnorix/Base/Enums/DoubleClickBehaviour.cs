namespace telnorix.Base.Enums
{
    /// <summary>
    /// What a double click on an entity does.
    /// </summary>
    public enum DoubleClickBehaviour
    {
        Select,
        Edit,
        View
    }
}
