/*
 * Base class for editor enhancers. It holds the IAppEditorEnhancer state that
 * EditorEnhancerController fills (DisplayOrder, ParentModule, ErrorProvider, SharedBindingSource)
 * and provides empty or permissive virtual hooks for subclasses to override. ValidData wraps the
 * overridable ValidEnhancerData and raises ValidationFailed when it fails. AddEntity and
 * EditEntity store the entity that DataEntityObject exposes. Its events use the same
 * compare-exchange accessors as EntityEditorController.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using telnorix.Application.Interfaces;
using telnorix.WebGUI.Common;
using telnorix.WebGUI.UIPanel;

namespace telnorix.WebGUI.Editors
{
    public class EditorEnhancerBase : AppModule, IAppEditorEnhancer
    {
        #region Constructors
        /// <summary>
        /// Enhancers that never set DisplayOrder all sort at 0 in EditorEnhancerController.
        /// </summary>
        public EditorEnhancerBase()
        {
            InitializeComponent();
            DisplayOrder = 0;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Ascending sort key used when enhancers are added to their container.
        /// </summary>
        public int DisplayOrder
        {
            get;
            set;
        }

        public IAppModuleVisual ParentModule
        {
            get;
            set;
        }

        /// <summary>
        /// Typed as object here; EditorEnhancerController assigns the controller's Gizmox
        /// ErrorProvider.
        /// </summary>
        public object ErrorProvider
        {
            get;
            set;
        }

        /// <summary>
        /// Assigned the controller's EntityBindingSource before the enhancer is added to its
        /// container.
        /// </summary>
        public object SharedBindingSource
        {
            get;
            set;
        }
        #endregion

        #region OnActivateEnhancer
        public virtual void OnActivateEnhancer()
        {

        }
        #endregion

        #region BeforeActivateEnhancer
        /// <summary>
        /// An override can set e.Cancel; the base leaves it unchanged.
        /// </summary>
        public virtual void BeforeActivateEnhancer(CancelEventArgs e)
        {

        }
        #endregion

        #region ChangeDataSourceBinding
        /// <summary>
        /// designBS is passed by ref to the helper, but it is this method's own parameter, so any
        /// reassignment does not reach the caller's variable.
        /// </summary>
        protected void ChangeDataSourceBinding(Gizmox.WebGUI.Forms.Control rootControl, Gizmox.WebGUI.Forms.BindingSource designBS, Gizmox.WebGUI.Forms.BindingSource runtimeBS)
        {
            BindingSourceHelper.ChangeDataSourceBinding(rootControl, ref designBS, runtimeBS);
        }
        #endregion


        /// <summary>
        /// Created in InitializeComponent and disposed only when Dispose is called with disposing
        /// true.
        /// </summary>
        private System.ComponentModel.IContainer components;



        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        /// <summary>
        /// Returns true by default, so an enhancer without its own checks never blocks a save.
        /// </summary>
        protected virtual bool ValidEnhancerData()
        {
            // implement the real logic in the actual enhancer
            // because we do not care for those sub-classes which may have not enhanced
            // editor on the parent editor, we just set the result to true by default
            bool result = true;
            return result;
        }

        /// <summary>
        /// OnValidationFailed
        /// The behavior when the ValidationFailed event occurs
        /// </summary>
        protected void OnValidationFailed()
        {
            // Raised with a fresh EventArgs only when someone has subscribed.
            if (m_ValidationFailed != null)
            {
                m_ValidationFailed(this, new EventArgs());
            }
        }

        /// <summary>
        /// DoRequestUnload
        /// Issue a requestUnload here if RequestUnload event handler is given
        /// </summary>
        protected void DoRequestUnload()
        {
            // Like OnValidationFailed, does nothing when there is no subscriber.
            if (m_RequestUnload != null)
            {
                m_RequestUnload(this, new EventArgs());
            }
        }
        
        /// <summary>
        /// Called from EntityEditorController.OnValidateData; a false result raises
        /// ValidationFailed before returning, so subscribers can react while the save is being
        /// refused.
        /// </summary>
        public bool ValidData()
        {
            bool result = ValidEnhancerData();
            if (!result)
            {
                OnValidationFailed();
            }

            return result;
        }

        #region event ValidationFailed related
        private EventHandler m_ValidationFailed;

        public event EventHandler ValidationFailed
        {
            add
            {
                EventHandler originalHandler;
                EventHandler updatedHandler;
                do
                {
                    originalHandler = this.m_ValidationFailed;
                    updatedHandler = ((EventHandler)(System.Delegate.Combine(originalHandler, value)));
                } while ((originalHandler != System.Threading.Interlocked.CompareExchange(ref this.m_ValidationFailed, updatedHandler, originalHandler)));
            }
            remove
            {
                EventHandler originalHandler;
                EventHandler updatedHandler;
                do
                {
                    originalHandler = this.m_ValidationFailed;
                    updatedHandler = ((EventHandler)(System.Delegate.Remove(originalHandler, value)));
                } while ((originalHandler != System.Threading.Interlocked.CompareExchange(ref this.m_ValidationFailed, updatedHandler, originalHandler)));
            }
        }
        #endregion

        #region overridden methods
        #region AddEntity
        /// <summary>
        /// Shared by AddEntity and EditEntity, so the last call wins; null until one of them runs.
        /// </summary>
        private object m_entityObject;

        public virtual void AddEntity(object entityObject)
        {
            m_entityObject = entityObject;
        }
        #endregion

        #region EditEntity
        public virtual void EditEntity(object entityObject)
        {
            m_entityObject = entityObject;
        }
        #endregion

        #region Properties
        public object DataEntityObject
        {
            get
            {
                return m_entityObject;
            }
        }
        #endregion

        #region BeforeSave

        /// <summary>
        /// Called only after validation passed and before the save handler runs, in reverse
        /// container order.
        /// </summary>
        public virtual void BeforeSave()
        {
            
        }
        #endregion // BeforeSave

        private EventHandler m_RequestUnload;

        public event EventHandler RequestUnload
        {
            add
            {
                EventHandler originalHandler;
                EventHandler updatedHandler;
                do
                {
                    originalHandler = this.m_RequestUnload;
                    updatedHandler = ((EventHandler)(System.Delegate.Combine(originalHandler, value)));
                } while ((originalHandler != System.Threading.Interlocked.CompareExchange(ref this.m_RequestUnload, updatedHandler, originalHandler)));
            }
            remove
            {
                EventHandler originalHandler;
                EventHandler updatedHandler;
                do
                {
                    originalHandler = this.m_RequestUnload;
                    updatedHandler = ((EventHandler)(System.Delegate.Remove(originalHandler, value)));
                } while ((originalHandler != System.Threading.Interlocked.CompareExchange(ref this.m_RequestUnload, updatedHandler, originalHandler)));
            }
        }


        /// <summary>
        /// The base never cancels; an override sets cancel to true to veto, and
        /// OnCustomSaveRequired ANDs that into the save result.
        /// </summary>
        public virtual void CustomSaveRequired(object dataSource, out bool cancel)
        {
            cancel = false;
        }
        #endregion
    }
}
