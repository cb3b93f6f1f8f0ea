/*
 * Coordinates an entity editor with the EditorEnhancerControllers registered to it and forwards
 * edit, add, clear and save calls to every IAppEditorEnhancer in their containers. Enhancer
 * controllers register once each through RegisterEditorEnhancerController, normally from their
 * EndInit. SaveEntity works in a fixed order. It clears errors and ends the pending edit, then
 * validates through the DataValidation handlers and each enhancer's ValidData. It then calls
 * BeforeSave on each enhancer, raises CustomSaveRequired and lets each enhancer veto the save.
 * Events are kept in private delegate fields whose add and remove accessors use a compare-exchange
 * loop.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using telnorix.Application.Events;
using telnorix.Application.Interfaces;
using telnorix.WebGUI.Common;

namespace telnorix.WebGUI.Editors.Controllers
{
    [ToolboxItem(true)]
    [DesignerCategory("code")]
    public class EntityEditorController : Gizmox.WebGUI.Forms.Component
    {
        #region Events
        /// <summary>
        /// Backing field for DataValidation, raised by OnValidateData with a fresh CancelEventArgs.
        /// </summary>
        private CancelEventHandler m_DataValidation;

        public event CancelEventHandler DataValidation
        {
            add
            {
                CancelEventHandler originalHandler;
                CancelEventHandler updatedHandler;
                // Reads the current delegate, builds the combined one, and stores it only if the
                // field still holds what was read; if another thread changed it meanwhile, the
                // loop retries, so no subscription is lost.
                do
                {
                    originalHandler = this.m_DataValidation;
                    updatedHandler = ((CancelEventHandler)(System.Delegate.Combine(originalHandler, value)));
                } while ((originalHandler != System.Threading.Interlocked.CompareExchange(ref this.m_DataValidation, updatedHandler, originalHandler)));
            }
            remove
            {
                CancelEventHandler originalHandler;
                CancelEventHandler updatedHandler;
                do
                {
                    originalHandler = this.m_DataValidation;
                    updatedHandler = ((CancelEventHandler)(System.Delegate.Remove(originalHandler, value)));
                } while ((originalHandler != System.Threading.Interlocked.CompareExchange(ref this.m_DataValidation, updatedHandler, originalHandler)));
            }
        }

        /// <summary>
        /// Backing field for UpdateConflict, with the same compare-exchange accessors as
        /// DataValidation.
        /// </summary>
        private UpdateConflictHandler m_UpdateConflict;

        public event UpdateConflictHandler UpdateConflict
        {
            add
            {
                UpdateConflictHandler originalHandler;
                UpdateConflictHandler updatedHandler;
                do
                {
                    originalHandler = this.m_UpdateConflict;
                    updatedHandler = ((UpdateConflictHandler)(System.Delegate.Combine(originalHandler, value)));
                } while ((originalHandler != System.Threading.Interlocked.CompareExchange(ref this.m_UpdateConflict, updatedHandler, originalHandler)));
            }
            remove
            {
                UpdateConflictHandler originalHandler;
                UpdateConflictHandler updatedHandler;
                do
                {
                    originalHandler = this.m_UpdateConflict;
                    updatedHandler = ((UpdateConflictHandler)(System.Delegate.Remove(originalHandler, value)));
                } while ((originalHandler != System.Threading.Interlocked.CompareExchange(ref this.m_UpdateConflict, updatedHandler, originalHandler)));
            }
        }

        /// <summary>
        /// Backing field for UpdateConflictHandled, raised by conflictHandler_ConflictHandled with
        /// the CancelEventArgs it was given.
        /// </summary>
        private CancelEventHandler m_ucUpdateConflictHandler;

        public event CancelEventHandler UpdateConflictHandled
        {
            add
            {
                CancelEventHandler originalHandler;
                CancelEventHandler updatedHandler;
                do
                {
                    originalHandler = this.m_ucUpdateConflictHandler;
                    updatedHandler = ((CancelEventHandler)(System.Delegate.Combine(originalHandler, value)));
                } while ((originalHandler != System.Threading.Interlocked.CompareExchange(ref this.m_ucUpdateConflictHandler, updatedHandler, originalHandler)));
            }
            remove
            {
                CancelEventHandler originalHandler;
                CancelEventHandler updatedHandler;
                do
                {
                    originalHandler = this.m_ucUpdateConflictHandler;
                    updatedHandler = ((CancelEventHandler)(System.Delegate.Remove(originalHandler, value)));
                } while ((originalHandler != System.Threading.Interlocked.CompareExchange(ref this.m_ucUpdateConflictHandler, updatedHandler, originalHandler)));
            }
        }

        /// <summary>
        /// Backing field for CustomSaveRequired; OnCustomSaveRequired throws if it is null when a
        /// save reaches that step.
        /// </summary>
        private CustomSaveHandler m_CustomSaveRequired;

        public event CustomSaveHandler CustomSaveRequired
        {
            add
            {
                CustomSaveHandler originalHandler;
                CustomSaveHandler updatedHandler;
                do
                {
                    originalHandler = this.m_CustomSaveRequired;
                    updatedHandler = ((CustomSaveHandler)(System.Delegate.Combine(originalHandler, value)));
                } while ((originalHandler != System.Threading.Interlocked.CompareExchange(ref this.m_CustomSaveRequired, updatedHandler, originalHandler)));
            }
            remove
            {
                CustomSaveHandler originalHandler;
                CustomSaveHandler updatedHandler;
                do
                {
                    originalHandler = this.m_CustomSaveRequired;
                    updatedHandler = ((CustomSaveHandler)(System.Delegate.Remove(originalHandler, value)));
                } while ((originalHandler != System.Threading.Interlocked.CompareExchange(ref this.m_CustomSaveRequired, updatedHandler, originalHandler)));
            }
        }
        #endregion

        #region Properties
        /// <summary>
        /// Registered enhancer controllers in registration order; every forwarding method walks
        /// this list.
        /// </summary>
        private List<EditorEnhancerController> m_enhancers = new List<EditorEnhancerController>();

        protected List<EditorEnhancerController> Enhancers
        {
            get
            {
                // Guard so Enhancers never returns null to the loops that use it.
                if (m_enhancers == null)
                {
                    m_enhancers = new List<EditorEnhancerController>();
                }

                return m_enhancers;
            }
        }


        /// <summary>
        /// Copied to each enhancer as its SharedBindingSource; OnValidateData calls EndEdit on it,
        /// so it must be set before SaveEntity is called.
        /// </summary>
        public Gizmox.WebGUI.Forms.BindingSource EntityBindingSource { get; set; }


        /// <summary>
        /// Copied to each enhancer's ParentModule when enhancers are instantiated.
        /// </summary>
        public IAppModuleVisual ParentModule { get; set; }


        
        // the errors provider for this editor
        public Gizmox.WebGUI.Forms.ErrorProvider ErrorProvider { get; set; }
        #endregion

        #region C-tor
        /// <summary>
        /// Only the binding source is reset here; ParentModule and ErrorProvider stay at their
        /// defaults until set.
        /// </summary>
        public EntityEditorController()
        {
            EntityBindingSource = null;            
        }
        #endregion

        /// <summary>
        /// Visits controllers in registration order and enhancers in container order;
        /// InitEditorEnhancer has an empty body, so only the enhancer's EditEntity has an effect.
        /// </summary>
        public void EditEntity(object entityID)
        {
            foreach (EditorEnhancerController enhancer in Enhancers)
            {
                if (enhancer != null && enhancer.EditorEnhancerContainer != null)
                {
                    foreach (IAppEditorEnhancer editorEnhancer in enhancer.EditorEnhancerContainer.EditorEnhancers)
                    {
                        InitEditorEnhancer(editorEnhancer);
                        editorEnhancer.EditEntity(entityID);
                    }
                }
            }
        }

        public void AddEntity(object entityID)
        {
            foreach (EditorEnhancerController enhancer in Enhancers)
            {
                if (enhancer != null && enhancer.EditorEnhancerContainer != null)
                {
                    // Unlike EditEntity, this walks each container back to front by index; with
                    // three enhancers the calls go to indices 2, 1, 0, and each step rebuilds the
                    // list with ToList.
                    for (int i = enhancer.EditorEnhancerContainer.EditorEnhancers.Count() - 1; i >= 0; i--)
                    {
                        IAppEditorEnhancer editorEnhancer = enhancer.EditorEnhancerContainer.EditorEnhancers.ToList()[i];

                        InitEditorEnhancer(editorEnhancer);
                        editorEnhancer.AddEntity(entityID);
                    }
                }
            }
        }

        // saves the data - return true if successful
        public virtual bool SaveEntity()
        {
            // Stays false when there is no binding source or data source, so the save reports
            // failure without raising CustomSaveRequired.
            bool result = false;

            // dont go further if we are not ready to save data
            if (!OnValidateData())
            {
                // validation was not successful - the validation itself takes care for displaying
                // error messages.
                return false;
            }

            foreach (EditorEnhancerController enhancer in Enhancers)
            {
                if (enhancer != null && enhancer.EditorEnhancerContainer != null)
                {
                    // Runs only after validation passed, in reverse container order, and before
                    // the save handler sees the data.
                    foreach (IAppEditorEnhancer editorEnhancer in enhancer.EditorEnhancerContainer.EditorEnhancers.Reverse())
                    {
                        editorEnhancer.BeforeSave();
                    }
                }
            }

            if (EntityBindingSource != null && EntityBindingSource.DataSource != null)
            {
                result = OnCustomSaveRequired(EntityBindingSource.DataSource);
            }
            return result;
        }

        /// <summary>
        /// Clears the editor-wide errors first, then those tied to each enhancer; the cast throws
        /// InvalidCastException for an enhancer that is not a Gizmox Control.
        /// </summary>
        public void ClearErrorProviderErrors()
        {
            UIHelper.ClearErrorProviderErrors(ErrorProvider);
            foreach (EditorEnhancerController enhancer in Enhancers)
            {
                if (enhancer != null && enhancer.EditorEnhancerContainer != null)
                {
                    foreach (IAppEditorEnhancer editorEnhancer in enhancer.EditorEnhancerContainer.EditorEnhancers)
                    {
                        UIHelper.ClearErrorProviderErrors(ErrorProvider, (Gizmox.WebGUI.Forms.Control)editorEnhancer);
                    }
                }
            }
        }

        #region OnCustomSaveRequired
        
        // returns true if the save was not cancelled by the handler or any enhancer
        private bool OnCustomSaveRequired(object dataSource)
        {
            bool result = false;

            // With no CustomSaveRequired subscriber this throws InvalidOperationException, which
            // SaveEntity does not catch.
            if (m_CustomSaveRequired != null)
            {
                CustomSaveEventArgs args = new CustomSaveEventArgs(dataSource);

                // Subscribers share one args object, so the last one to set Cancel decides the
                // handler part of the result.
                m_CustomSaveRequired(this, args);
                result = !args.Cancel;

                bool cancel;
                // Every enhancer is asked even after an earlier veto, because the AND does not
                // skip calls; for example, handler accepts and enhancers answer false then true
                // for cancel, giving true and then false.
                foreach (EditorEnhancerController enhancer in Enhancers)
                {
                    if (enhancer != null && enhancer.EditorEnhancerContainer != null)
                    {
                        foreach (IAppEditorEnhancer editorEnhancer in enhancer.EditorEnhancerContainer.EditorEnhancers)
                        {
                            editorEnhancer.CustomSaveRequired(args.DataSource, out cancel);

                            result &= !cancel;
                        }
                    }
                }
            }
            else
            {
                // Somehow there's no save method set - this scenario should not happen, so raise an exception
                throw new InvalidOperationException(String.Format("There is no Save handler for {0}", dataSource.ToString()));
            }

            return result;
        }
        #endregion

        #region OnValidateData
        /// <summary>
        /// Errors are cleared first so only this pass's errors show, and EndEdit pushes pending
        /// control edits into the data source before anything checks it.
        /// </summary>
        private bool OnValidateData()
        {
            ClearErrorProviderErrors();

                // Ensure that the current changes are registered
                EntityBindingSource.EndEdit();

                // Perform record's validation
                bool result = true;

                if (m_DataValidation != null)
                {
                    System.ComponentModel.CancelEventArgs args = new System.ComponentModel.CancelEventArgs();
                    m_DataValidation(this, args);
                    result &= !args.Cancel;
                }

                // Enhancers are checked in reverse container order, and every one runs even after
                // a failure so each can report its own errors; for example, valid, invalid, valid
                // gives false.
                foreach (EditorEnhancerController enhancer in Enhancers)
                {
                    if (enhancer != null && enhancer.EditorEnhancerContainer != null)
                    {
                        foreach (IAppEditorEnhancer editorEnhancer in enhancer.EditorEnhancerContainer.EditorEnhancers.Reverse())
                        {
                            result &= editorEnhancer.ValidData();
                        }
                    }
                }

                return result;
        }
        
        #endregion

        #region ProcessConflictUpdate and event handler Conflict_ConflictHandled
        /// <summary>
        /// Relays the event to UpdateConflictHandled subscribers with this controller as sender,
        /// passing the same args so a Cancel they set is visible to the raiser.
        /// </summary>
        private void conflictHandler_ConflictHandled(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (m_ucUpdateConflictHandler != null)
            {
                m_ucUpdateConflictHandler(this, e);
            }
        }
        #endregion

        #region InitEditorEnhancer
        private void InitEditorEnhancer(IAppEditorEnhancer editorEnhancer)
        {

        }
        #endregion

        #region RegisterEditorEnhancerController

        /// <summary>
        /// A repeated registration of the same controller is ignored, so its enhancers are not
        /// visited twice per pass.
        /// </summary>
        internal void RegisterEditorEnhancerController(EditorEnhancerController editorEnhancerController)
        {
            if (!Enhancers.Contains(editorEnhancerController))
            {
                Enhancers.Add(editorEnhancerController);
            }
        }
        #endregion
    }
}
