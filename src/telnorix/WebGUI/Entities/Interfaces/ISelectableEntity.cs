namespace telnorix.WebGUI.Entities.Interfaces
{
    /// <summary>
    /// A module that can be opened to select an entity: a double click then selects.
    /// </summary>
    public interface ISelectableEntity
    {
        bool AllowSelect { get; }
    }
}
