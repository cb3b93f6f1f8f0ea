using System;
using System.ComponentModel;
using Gizmox.WebGUI.Forms;
using telnorix.Application.Interfaces;
using telnorix.Base.Enums;

namespace telnorix.Application.Events
{
    public delegate void UpdateConflictHandler(object sender, CancelEventArgs e);

    public delegate void CustomSaveHandler(object sender, CustomSaveEventArgs e);

    public delegate void AskEditorHandler(object sender, AskEditorEventArgs e);

    public delegate void AskViewerHandler(object sender, AskViewerEventArgs e);

    public delegate void EntityCallBackHandler(object sender, EntityCallBackEventArgs e);

    public delegate void EntityEventHandler(object sender, CancelEntityEventArgs e);

    public delegate void ControlNotificationHandler(object sender, ControlNotificationEventArgs e);

    /// <summary>
    /// Asks the owner of an editor to save its data source; Cancel when the save failed.
    /// </summary>
    public class CustomSaveEventArgs : CancelEventArgs
    {
        public CustomSaveEventArgs(object dataSource)
        {
            DataSource = dataSource;
        }

        public object DataSource { get; private set; }
    }

    /// <summary>
    /// Asks for the editor of the selected entity.
    /// </summary>
    public class AskEditorEventArgs : EventArgs
    {
        public AskEditorEventArgs()
        {
            OpenType = FormOpenTypes.ModalDialog;
        }

        public IAppEditor Editor { get; set; }

        public FormOpenTypes OpenType { get; set; }
    }

    /// <summary>
    /// Asks for the viewer of the selected entity.
    /// </summary>
    public class AskViewerEventArgs : EventArgs
    {
        public AskViewerEventArgs()
        {
            OpenType = FormOpenTypes.ModalDialog;
        }

        public IAppViewer Viewer { get; set; }

        public FormOpenTypes OpenType { get; set; }
    }

    /// <summary>
    /// An entity operation that may be cancelled.
    /// </summary>
    public class CancelEntityEventArgs : CancelEventArgs
    {
        public object Entity { get; set; }
    }

    /// <summary>
    /// An entity operation with the delegate to call when it is done.
    /// </summary>
    public class EntityCallBackEventArgs : EventArgs
    {
        public CancelEntityEventArgs EntityEvent { get; set; }

        public EntityEventHandler CallBack { get; set; }
    }

    /// <summary>
    /// A control's state was changed by a controller.
    /// </summary>
    public class ControlNotificationEventArgs : EventArgs
    {
        public ControlNotificationEventArgs(Control control)
        {
            Control = control;
        }

        public Control Control { get; private set; }
    }
}
