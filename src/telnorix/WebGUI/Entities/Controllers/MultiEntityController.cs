using System;
using System.Collections.Generic;
using telnorix.Base;
using telnorix.Application.Interfaces;
using telnorix.WebGUI.Entities.Interfaces;
using Gizmox.WebGUI.Common;
using Gizmox.WebGUI.Forms;
using telnorix.Base.Enums;
using telnorix.Application.Events;
using telnorix.EntityBase.Interfaces;
using System.Collections;

namespace telnorix.WebGUI.Entities.Controllers
{
    /// <summary>
    /// IEntityController for multiple entities
    /// This base controller for view/edit/select business data. 
    /// </summary>
	[System.ComponentModel.DesignerCategory("code")]
    [System.ComponentModel.ToolboxItem(true)]
    public class MultiEntityController : BaseEntityController
    {
        /// <summary>
        /// Implementation of the IEntityController interface events
        /// </summary>
        public event AskEditorHandler EntityEdit;
        public event AskViewerHandler EntityView;
        public event EventHandler EntitySelect;
        public event EntityCallBackHandler EntityDelete;
        public event ControlNotificationHandler ControlEnableChanged;


        private List<Control> m_entityCommands = new List<Control>();
        /// <summary>
        /// Define action on double clicking a entity
        /// </summary>
        public DoubleClickBehaviour ActionOnDoubleClick{get;set;}

        /// <summary>
        /// Gets the selected items in the viewer control
        /// </summary>
        public ArrayList SelectedItems
        {
            get
            {
                IMultiEntityViewer multiEntityViewer = this._viewer as IMultiEntityViewer;

                if( multiEntityViewer != null)
                {
                    return multiEntityViewer.SelectedItems;
                }

                // A new empty list is returned when the viewer is not a multi-entity viewer, so
                // callers never get null and changes to it reach no viewer.
                return new ArrayList();
            }
        }
        #region public methods

        /// <summary>
        /// Start the controller if not already started
        /// </summary>
        public void StartController()
        {
            // The sender is null here. Buttons are only set up when the refresh reports true.
            if( EntitiesRefreshed( null))
            {
                this.SetupButtons();
            }
        }

        /// <summary>
        /// Refresh data displayed in controller
        /// </summary>
        public void RefreshEntities(object sender)
        {
            if (EntitiesRefreshed(sender))
            {
                this.SetupButtons();
            }
        }
        /// <summary>
        /// Attach commands to the view controls
        /// The commands will controlled (enable/disabled) by the controller system.
        /// To attach a module use the attachModule method
        /// The control must have the Gizmox component Action property set
        /// </summary>
        /// <param name="controls">The list of commands to attach</param>
        public void AttachCommands(params Control[] controls)
        {
            // Commands are only appended, never removed or checked for duplicates. A control
            // attached twice is toggled twice and raises ControlEnableChanged twice.
            m_entityCommands.AddRange(controls);
        }

        /// <summary>
        /// call the IEntityEditor editor interface to allow
        /// adding a new entity
        /// </summary>
        public void AddEntity(IAppEditor editor)
        {
            // The false flag with no entity opens the editor for a new entity, always as a modal
            // dialog.
            this.EditEntity(editor, false, null, FormOpenTypes.ModalDialog);
        }

        /// <summary>
        /// call the IEntityEditor editor interface to allow
        /// editing an existing entity
        /// </summary>
        public void EditEntity(IAppEditor editor, FormOpenTypes openType = FormOpenTypes.ModalDialog)
        {
            this.EditEntity(editor, true, null, openType);
        }

        /// <summary>
        /// call the IEntityEditor editor interface to allow
        /// editing an existing entity with a given object as the edited object
        /// Note: The entity must use the editor.Entity setter to get the entity
        /// </summary>
        public void EditEntity(IAppEditor editor, object entity, FormOpenTypes openType = FormOpenTypes.ModalDialog)
        {
            // A null entity turns this into an add rather than an edit.
            this.EditEntity(editor, entity != null, entity, openType);
        }

        /// <summary>
        /// calls the IAppViewer viewer interface to allow
        /// viewing an existing entity
        /// </summary>
        public void ViewEntity(IAppViewer viewer, FormOpenTypes openType = FormOpenTypes.ModalDialog)
        {
            this.ViewEntity(viewer, null, openType);
        }

        /// <summary>
        /// deltete the currently selected entity
        /// </summary>
        public void DeleteEntity()
        {
            this.OnDeleteEntity();
        }
        #endregion

        #region Grid control events
        /// <summary>
        /// Set the buttons up properly as the grid changes
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void Grid_SelectionChanged(object sender, EventArgs e)
        {
            this.SetupButtons();
        }
        #endregion

        #region Private methods

        /// <summary>
        /// Set the buttons up properly as the grid changes
        /// </summary>
        void SetupButtons()
        {
            // With no viewer or no attached commands nothing is changed and no
            // ControlEnableChanged is raised.
            if (this._viewer != null && m_entityCommands.Count > 0)
            {
                // By default a selected bound item enables the commands. A DataGridView viewer
                // overrides this by its selection mode, and other modes keep this test.
                bool enabled = this._viewer.SelectedItem != null;
                DataGridView dgv = this._viewer as DataGridView;

                if (dgv != null)
                {
                    if (dgv.SelectionMode == DataGridViewSelectionMode.CellSelect)
                    {
                        // In cell selection the current cell counts, since no row may be selected.
                        enabled = dgv.CurrentCell != null;
                    }
                    else if (dgv.SelectionMode == DataGridViewSelectionMode.RowHeaderSelect || dgv.SelectionMode == DataGridViewSelectionMode.FullRowSelect)
                    {
                        enabled = dgv.SelectedRows.Count > 0;
                    }
                }

                foreach (Control ctrl in m_entityCommands)
                {
                    ctrl.Enabled = enabled;

                    // This is raised for every attached command, even when its Enabled value did
                    // not change.
                    this.OnControlEnableChanged(ctrl);
                }
            }
        }


        /// <summary>
        /// Ask parent screen to delete the selected item
        /// </summary>
        void OnDeleteEntity()
        {
            // Without a subscriber a delete request does nothing.
            if (this.EntityDelete != null)
            {
                EntityCallBackEventArgs arg = new EntityCallBackEventArgs();
                arg.EntityEvent = new CancelEntityEventArgs();

                IMultiEntityViewer multiEntityViewer = this.EntityViewer as IMultiEntityViewer;

                // get the next or previous record for viewer focus on completion
                if (multiEntityViewer != null)
                {
                    // The neighbouring record is read before the delete handler runs, while the
                    // row being deleted still sits in the viewer.
                    arg.EntityEvent.Entity = multiEntityViewer.GetNextOrPrevBoundObject();
                }

                // The subscriber must call this callback. If it never does, the viewer is not
                // repositioned.
                arg.CallBack = new EntityEventHandler(OnEntityDeleteCompleted);

                this.EntityDelete(this, arg);
            }
        }

        /// <summary>
        /// Entity deletion has completed
        /// </summary>
        void OnEntityDeleteCompleted(object sender, CancelEntityEventArgs  e)
        {
            if( !e.Cancel)
            {
                // Position viewer according to the next or previous record
                object entity = e.Entity;

                if (entity != null)
                {
                    // The viewer is repositioned only when the delete was not cancelled and a
                    // neighbour exists. Deleting the only row leaves the selection alone.
                    this._viewer.SelectedItem = entity;
                }
            }
        }


        /// <summary>
        ///  Ask any subscribers what to do when items chosen
        /// </summary>
        void OnSelectEntity()
        {
            if (this.EntitySelect != null)
            {
                this.EntitySelect(this, new EventArgs());
            }

        }

        /// <summary>
        /// Ask any subscribers for the editor that will process the entity
        /// </summary>
        void OnEditEntity()
        {
            if (this.EntityEdit != null)
            {
                AskEditorEventArgs arg = new AskEditorEventArgs();

                this.EntityEdit(this, arg);

                // A subscriber that leaves Editor null means no editor opens.
                if (arg.Editor != null)
                {
                    // This overload always edits the existing selection, never adds.
                    this.EditEntity(arg.Editor, arg.OpenType);
                }
            }
        }

        /// <summary>
        /// Ask any subscribers for the viewer that will show the entity
        /// </summary>
        void OnViewEntity()
        {
            if (this.EntityView != null)
            {
                AskViewerEventArgs arg = new AskViewerEventArgs();

                this.EntityView(this, arg);

                if (arg.Viewer != null)
                {
                    this.ViewEntity(arg.Viewer,arg.OpenType );
                }
            }
        }
        #endregion

        #region Overrides

        protected override void EntityViewer_SelectionChanged(object sender, EventArgs e)
        {
            this.SetupButtons();
        }

        protected override void EntityViewer_ItemDoubleClick(object sender, EventArgs e)
        {
            ISelectableEntity selectableEntity = this.Host as ISelectableEntity;

            // When the host allows selection, a double click selects and ActionOnDoubleClick is
            // ignored.
            if( selectableEntity != null && selectableEntity.AllowSelect)
            {
                this.OnSelectEntity();
            }
            else
            {
                // do double click stuff on item
                switch (this.ActionOnDoubleClick)
                {
                    case DoubleClickBehaviour.Edit:
                        this.OnEditEntity();
                        break;
                    case DoubleClickBehaviour.View:
                        this.OnViewEntity();
                        break;
                    // Select does nothing here, because selection is raised only through a host
                    // that allows it.
                    case DoubleClickBehaviour.Select:
                    default:
                        // nothing
                        break;
                }
            }
        }
        #endregion

        void OnControlEnableChanged(Control ctrl)
        {
            if( this.ControlEnableChanged != null)
            {
                this.ControlEnableChanged(this, new ControlNotificationEventArgs(ctrl));
            }
        }
    }
}
