/*
 * Links an editor container to an EntityEditorController and fills the container with enhancers
 * found at runtime. When initialization ends outside design mode, the component registers itself
 * with EntityController. If auto-instantiation is on and a container and interface list are set,
 * it then runs InstantiateEnhancedEditors. That method looks up IAppEditorEnhancer implementations
 * for each comma-separated interface name through ServiceLocator and sorts them by DisplayOrder.
 * It gives each one the controller's binding source, parent module and error provider, then hands
 * them to the container between BeforeAddingEnhancers and AfterAddingEnhancers, at most once per
 * instance.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

using telnorix.WebGUI.Common;
using telnorix.WebGUI.UIPanel;
using telnorix.Base;
using telnorix.Application.Interfaces;

namespace telnorix.WebGUI.Editors.Controllers
{
    [ToolboxItem(true)]
    [DesignerCategory("code")]
    public class EditorEnhancerController : Gizmox.WebGUI.Forms.Component, ISupportInitialize
    {
        #region Constructors
        /// <summary>
        /// With these defaults EndInit does nothing until EntityController and the other properties
        /// are set.
        /// </summary>
        public EditorEnhancerController()
        {
            AutoInstantiateEditorEnhancers = false;
            EditorEnhancerContainer = null;
            EditorEnhancersInterface = String.Empty;
            EntityController = null;
        }
        #endregion

        #region Properties
        public EntityEditorController EntityController { get; set; }

        /// <summary>
        /// Backing field for EditorEnhancerContainer; EntityEditorController reads the container's
        /// EditorEnhancers through this property for every edit, add, validate and save pass.
        /// </summary>
        private IAppEditorEnhancerContainer m_editorEnhancer;

        public IAppEditorEnhancerContainer EditorEnhancerContainer
        {
            get
            {
                return m_editorEnhancer;
            }
            set
            {
                m_editorEnhancer = value;
            }
        }
        /// <summary>
        /// When false, EndInit only registers with EntityController, and the caller must call
        /// InstantiateEnhancedEditors itself.
        /// </summary>
        public bool AutoInstantiateEditorEnhancers { get; set; }
        /// <summary>
        /// Comma-separated interface names, each trimmed before lookup; for example "IA, IB" is
        /// looked up as "IA" and then "IB".
        /// </summary>
        public string EditorEnhancersInterface { get; set; }
        #endregion

        #region ISupportInitialize Implementation

        public void BeginInit()
        {
            // always implement this by default
            // nothing needs to be done
        }

        public void EndInit()
        {
            // Design mode skips both registration and lookup, so nothing runs while the form is
            // being designed.
            if (DesignMode)
            {
                return;
            }

            if (EntityController != null)
            {
                EntityController.RegisterEditorEnhancerController(this);
            }

            // Only these three settings are checked here; if EntityController is still null,
            // InstantiateEnhancedEditors throws from inside EndInit.
            if (AutoInstantiateEditorEnhancers && EditorEnhancerContainer != null && !String.IsNullOrEmpty(EditorEnhancersInterface))
            {
                InstantiateEnhancedEditors();
            }
        }
        #endregion

        #region InstantiateEnhancedEditors
        /// <summary>
        /// Set only after a pass finishes without throwing, including when no enhancers were found
        /// or the container refused them, so later calls do nothing.
        /// </summary>
        private bool m_enhancedEditorsInstantiated;

        public void InstantiateEnhancedEditors()
        {
            if (!m_enhancedEditorsInstantiated)
            {
                // check the validity of configurations
                if (EntityController == null)
                {
                    // Each check throws before anything is added and before the flag is set, so a
                    // later call can run again once configuration is complete.
                    throw new ArgumentNullException("EntityController is not configured");
                }

                if (EditorEnhancerContainer == null)
                {
                    throw new ArgumentNullException("EditorEnhancer is not configured");
                }

                if (String.IsNullOrEmpty(EditorEnhancersInterface))
                {
                    throw new ArgumentNullException("Enhancer Interface is not specified");
                }

                // Merge specific enhanced modules with the ones from enhancers
                String[] splitInterfaces = EditorEnhancersInterface.Split(',');

                // Results for all names are appended in turn, with no removal of repeats.
                List<IAppEditorEnhancer> enhancers = new List<IAppEditorEnhancer>();

                foreach (String genericInterfaceName in splitInterfaces)
                {
                    enhancers.AddRange(ServiceLocator.GetClassesImplementingInterface<IAppEditorEnhancer>(genericInterfaceName.Trim(), true));
                }

                // We might have no enhancers at all.  If this is the case, don't continue any operation
                if (enhancers.Count > 0)
                {
                    // Sort the enhancers by the DisplayOrder property
                    enhancers.Sort(delegate(IAppEditorEnhancer e1, IAppEditorEnhancer e2) { return e1.DisplayOrder.CompareTo(e2.DisplayOrder); });

                    // Add enhancers one by one
                    if (EditorEnhancerContainer.BeforeAddingEnhancers())
                    {
                        // Runs only if BeforeAddingEnhancers returned true; otherwise nothing is
                        // added and AfterAddingEnhancers is not called, yet the flag is still set.
                        foreach (IAppEditorEnhancer enhancer in enhancers)
                        {
                            // Every enhancer shares the controller's binding source, parent module
                            // and error provider, so all of them edit the same record and report
                            // into the same error provider.
                            enhancer.SharedBindingSource = EntityController.EntityBindingSource;
                            enhancer.ParentModule = EntityController.ParentModule;
                            enhancer.ErrorProvider = EntityController.ErrorProvider;

                            EditorEnhancerContainer.AddEnhancer(enhancer);
                        }
                        EditorEnhancerContainer.AfterAddingEnhancers();
                    }
                }

                m_enhancedEditorsInstantiated = true;
            }
        }
        #endregion
    }
}
