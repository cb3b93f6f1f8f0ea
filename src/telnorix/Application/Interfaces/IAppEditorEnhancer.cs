using System.Collections.Generic;

namespace telnorix.Application.Interfaces
{
    /// <summary>
    /// A plug-in part of an editor, sharing the editor's binding source and error provider.
    /// </summary>
    public interface IAppEditorEnhancer
    {
        int DisplayOrder { get; set; }

        object SharedBindingSource { get; set; }

        IAppModuleVisual ParentModule { get; set; }

        object ErrorProvider { get; set; }

        void AddEntity(object entityObject);

        void EditEntity(object entityObject);

        void BeforeSave();

        bool ValidData();

        void CustomSaveRequired(object dataSource, out bool cancel);
    }

    /// <summary>
    /// The editor part that holds the enhancers.
    /// </summary>
    public interface IAppEditorEnhancerContainer
    {
        IEnumerable<IAppEditorEnhancer> EditorEnhancers { get; }

        /// <summary>
        /// Called before the enhancers are added; false to add none.
        /// </summary>
        bool BeforeAddingEnhancers();

        void AddEnhancer(IAppEditorEnhancer enhancer);

        void AfterAddingEnhancers();
    }
}
