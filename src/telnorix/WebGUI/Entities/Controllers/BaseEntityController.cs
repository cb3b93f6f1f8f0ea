/*
 * Connects an entity list viewer to viewer and editor components. It loads a viewer or editor
 * module into a workplace (TargetPanel if set, otherwise Host's workplace), passes it the entity,
 * starts it, and shows it if it is also a Form. When an editor closes successfully, it raises
 * EntitiesNeedRefresh so the list can reload, then reselects the edited entity. If the row is gone
 * during view or edit, it logs a warning, removes the module, reshows Host, refreshes the list and
 * clears the selection. TargetPanel or Host must be set before a module is loaded, and
 * EntityViewer must be set whenever no entity is passed in.
 */
using System;
using System.ComponentModel;
using Gizmox.WebGUI.Common;
using Gizmox.WebGUI.Forms;
using Gizmox.WebGUI.Common.Resources;
using telnorix.Application.Interfaces;
using telnorix.Base.Enums;
using telnorix.WebGUI.Entities.Interfaces;
using telnorix.Base;

namespace telnorix.WebGUI.Entities.Controllers
{
    public class BaseEntityController : Gizmox.WebGUI.Forms.Component
    {
        /// <summary>
        /// Set to the editor's Entity in RefreshData before the refresh event is raised, so
        /// handlers can already read it through LastEditedObject.
        /// </summary>
        protected object _lastEditedObject;
        private IAppWorkplace _targetPanel;
        private IAppModuleVisual _host;
        /// <summary>
        /// Source of the fallback entity in ViewEntity and EditEntity when none is passed, and the
        /// target for reselection after a refresh.
        /// </summary>
        protected IEntityViewer _viewer;

        public BaseEntityController()
        {
            _host = null;
            _targetPanel = null;
        }

        /// <summary>
        /// Fires when Entities list must be reloaded
        /// </summary>
        public event CancelEventHandler EntitiesNeedRefresh;

        public IAppModuleVisual Host
        {
            get
            {
                return _host;
            }
            set
            {
                _host = value;
            }
        }        

        public IAppWorkplace TargetPanel
        {
            get
            {
                return _targetPanel;
            }
            set
            {
                _targetPanel = value;
            }
        }

        /// <summary>
        /// Passes through to the viewer; the getter returns null and the setter does nothing while
        /// no viewer is assigned.
        /// </summary>
        public object SelectedItem
        {
            get
            {
                if (_viewer != null)
                {
                    return _viewer.SelectedItem;
                }
                return null;
            }
            set
            {
                if (_viewer != null)
                {
                    _viewer.SelectedItem = value;
                }
            }
        }

        public IEntityViewer EntityViewer
        {
            get
            {
                return _viewer;
            }
            set
            {
                // Handlers are removed from the old viewer before the swap, so assigning the same
                // viewer twice still leaves one subscription each; only IMultiEntityViewer
                // instances are hooked at all.
                IMultiEntityViewer view = _viewer as IMultiEntityViewer;
                if (view != null)
                {
                    view.ItemDoubleClick -= new EventHandler(EntityViewer_ItemDoubleClick);
                    view.SelectionChanged -= new EventHandler(EntityViewer_SelectionChanged);
                }
                _viewer = value;

                view = _viewer as IMultiEntityViewer;
                if (view != null)
                {
                    view.ItemDoubleClick += new EventHandler(EntityViewer_ItemDoubleClick);
                    view.SelectionChanged += new EventHandler(EntityViewer_SelectionChanged);
                }
            }
        }

        /// <summary>
        /// Empty hook for derived controllers; called only for viewers that implement
        /// IMultiEntityViewer.
        /// </summary>
        protected virtual void EntityViewer_SelectionChanged(object sender, EventArgs e)
        {
        }

        protected virtual void EntityViewer_ItemDoubleClick(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// A null entity falls back to the viewer's current selection; if that is also null, a
        /// NullReferenceException is thrown before anything is loaded.
        /// </summary>
        public void ViewEntity(IAppViewer viewer, Object entity, FormOpenTypes openType = FormOpenTypes.Show)
        {
            if (entity == null)
            {
                entity = _viewer.SelectedItem;
            }
            if (entity == null)
            {
                throw new NullReferenceException("No entity is selected in EntityViewer");
            }
            Form viewerForm = viewer as Form;
            IAppModuleVisual viewerModule = viewer as IAppModuleVisual;
            // Only viewers that are modules are loaded into a workplace. With TargetPanel set, the
            // owner passed is null; otherwise, for example with TargetPanel null and Host set, the
            // call becomes Host.HostWorkplace.LoadModule(viewer, Host).
            if (viewerModule != null)
            {
                IAppModuleVisual host = null;
                IAppWorkplace hostWorkplace = _targetPanel;
                if (hostWorkplace == null)
                {
                    if (_host == null)
                    {
                        throw new Exception("Please set TargetPanel or Host property for EntityBrowserController");
                    }
                    hostWorkplace = _host.HostWorkplace;
                    host = _host;
                }
                hostWorkplace.LoadModule(viewerModule, host);
            }
            try
            {
                viewer.ViewEntity(entity);
            }
            catch (System.Data.RowNotInTableException ex)
            {
                // Clearing entity stops the form from being shown at the end and makes the later
                // reselection clear the list selection.
                entity = null;
                LoggerManager.Instance.Log(MessageLevel.Warning,
                    ExceptionHelper.GetExceptionMessage(ex, true));
                // Removal uses the same workplace choice as loading: TargetPanel first, then
                // Host's workplace.
                if (viewerModule != null)
                {
                    (_targetPanel ?? _host.HostWorkplace).RemoveModule(viewerModule);
                }
                if (_host != null)
                {
                    _host.HostWorkplace.ShowModule(_host);
                }
                // Returns true unless a refresh handler set Cancel; only then is the selection
                // reset to null.
                if (EntitiesRefreshed(null))
                {
                    _viewer.SelectedItem = entity;
                }
            }
            if (viewerModule != null)
            {
                viewerModule.StartModule();
            }
            // A form whose entity row vanished stays hidden.
            if (viewerForm != null && entity != null)
            {
                openType.Show(viewerForm);
            }
        }

        /// <summary>
        /// needEdit false means add mode: the entity argument is ignored and editor.AddEntity is
        /// called, so no selection is required.
        /// </summary>
        protected void EditEntity(IAppEditor editor, bool needEdit, Object entity, FormOpenTypes openType = FormOpenTypes.Show)
        {
            if (needEdit)
            {
                if (entity == null)
                {
                    entity = _viewer.SelectedItem;
                }
                if (entity == null)
                {
                    throw new NullReferenceException("No entity is selected in EntityViewer");
                }
            }
            Form editorForm = editor as Form;
            IAppModuleVisual editorModule = editor as IAppModuleVisual;

            if (editorModule != null)
            {
                // Hooked before loading so that closing the module later triggers RefreshData with
                // the editor as sender.
                editorModule.Close += new CancelEventHandler(editorModule_Close);

                IAppModuleVisual host = null;
                IAppWorkplace hostWorkplace = _targetPanel;
                if (hostWorkplace == null)
                {
                    if (_host == null)
                    {
                        throw new Exception("Please set TargetPanel or Host property for EntityBrowserController");
                    }
                    hostWorkplace = _host.HostWorkplace;
                    host = _host;
                }
                hostWorkplace.LoadModule(editorModule, host);
            }

            if (!needEdit)
            {
                editor.AddEntity();
            }
            else
            {
                try
                {
                    editor.EditEntity(entity);
                }
                catch (System.Data.RowNotInTableException ex)
                {
                    entity = null;
                    LoggerManager.Instance.Log(MessageLevel.Warning,
                        ExceptionHelper.GetExceptionMessage(ex, true));
                    if (editorModule != null)
                    {
                        (_targetPanel ?? _host.HostWorkplace).RemoveModule(editorModule);
                    }
                    if (_host != null)
                    {
                        _host.HostWorkplace.ShowModule(_host);
                    }
                    if (EntitiesRefreshed(null))
                    {
                        _viewer.SelectedItem = entity;
                    }
                }
            }
            if (editorModule != null)
            {
                editorModule.StartModule();
            }
            if (editorForm != null)
            {
                // The Closed handler is attached only when the form is actually shown, i.e. in add
                // mode or when the edited entity still exists.
                if (!needEdit || entity != null)
                {
                    editorForm.Closed += new EventHandler(editorForm_Closed);
                    openType.Show(editorForm);
                }
            }
        }

        private void editorForm_Closed(object sender, EventArgs e)
        {
            // Assumes sender is a Form; RefreshData then needs it to also be an IAppEditor.
            Form editorForm = sender as Form;
            // Only OK or Yes count as saved. Any other result leaves the list as is.
            if (editorForm.DialogResult == DialogResult.OK ||
                editorForm.DialogResult == DialogResult.Yes)
            {
                RefreshData(sender as IAppEditor);
            }
        }

        private void editorModule_Close(object sender, CancelEventArgs e)
        {
            // A close that an earlier handler already canceled does not refresh the list.
            if (!e.Cancel)
            {
                RefreshData(sender as IAppEditor);
            }
        }

        private void RefreshData(IAppEditor editor)
        {
            _lastEditedObject = editor.Entity;
            // Reselection needs all three: no handler canceled the refresh, a viewer is set, and
            // it supports multiple entities.
            if (EntitiesRefreshed(editor) &&
                EntityViewer != null && EntityViewer is IMultiEntityViewer)
            {
                EntityViewer.SelectedItem = LastEditedObject;
            }
        }

        /// <summary>
        /// Returns true when there are no subscribers. Otherwise it returns the inverse of Cancel
        /// after all handlers run. For example, a handler that sets Cancel gives false. A null
        /// sender is replaced by this controller.
        /// </summary>
        protected bool EntitiesRefreshed(Object sender)
        {
            bool result = true;
            if (EntitiesNeedRefresh != null)
            {
                CancelEventArgs e = new CancelEventArgs();
                EntitiesNeedRefresh(sender == null ? this : sender, e);
                result = !e.Cancel;
            }
            return result;
        }

        /// <summary>
        /// Read-only; changes only when an editor closes with a successful result.
        /// </summary>
        public object LastEditedObject
        {
            get { return _lastEditedObject; }
        }

    }
}
