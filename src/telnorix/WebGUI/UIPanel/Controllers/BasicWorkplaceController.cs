/*
 * Manages visual modules that live as child controls of a workplace panel, which is reached by
 * casting workplace.Workplace to Control. LoadModule brings forward an instance that is already
 * loaded, reuses a loaded singleton of the same type, or adds a new control to the panel and
 * subscribes its TextChanged and Close events. ShowModule, HideAllModules, GetModule and
 * UnloadAllModules scan that same child collection. Module_Close refreshes the closing module's
 * caller, asks the workplace to remove the module, then shows the caller or the active module.
 * Modal modules block showing other modules and hiding or unloading the panel; the class itself
 * keeps no state.
 */
namespace telnorix.WebGUI.UIPanel.Controllers
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using Gizmox.WebGUI.Forms;
    using telnorix.Application.Interfaces;

    public class BasicWorkplaceController
    {
        #region Public Methods
        /// <summary>
        /// Returns the module that ended up loaded or brought forward, or null when a modal active
        /// module blocks it or the module is not a Control.
        /// </summary>
        public static IAppModuleVisual LoadModule(IAppWorkplace workplace, IAppModuleVisual module, IAppModuleVisual parentModule, bool loadVisible)
        {
            IAppModuleVisual res = null;
            Control ctrl;

            // The active module is returned as it is, without being shown or refreshed again.
            if (module == workplace.ActiveModule)
            {
                res = workplace.ActiveModule;
            }
            else if (CheckModuleExists(workplace, module))
            {
                // An already-loaded module is brought forward only when no modal module is active,
                // or when the modal active module is its caller; otherwise res stays null.
                if (workplace.ActiveModule == null || !workplace.ActiveModule.Modal || (workplace.ActiveModule.Modal && module.CallerModule == workplace.ActiveModule))
                {
                    ctrl = (Control)module;
                    ctrl.Show();
                    ctrl.BringToFront();
                    module.Refresh(null, new EventArgs());
                    res = module;
                }
            }
            else
            {
                // For a singleton, a loaded instance of the exact same runtime type is returned
                // and the passed instance is not added. The reused instance is only shown when
                // loadVisible is true.
                if(module.Singelton)
                {
                    res = GetModuleOfType(workplace, module.GetType());
                    if (res != null && loadVisible)
                    {
                        ((Control)res).Show();
                        ((Control)res).BringToFront();
                    }
                }

                if (res == null)
                {
                    ctrl = module as Control;

                    if (ctrl == null)
                    {
                        // A module that is not a Control cannot be placed in the panel, so null is
                        // returned.
                        module = null;
                    }
                    else
                    {
                        // The caller link is only set when the parent is itself hosted in a
                        // workplace.
                        if (parentModule != null && parentModule.HostWorkplace != null)
                        {
                            module.CallerModule = parentModule;
                        }

                        module.HostWorkplace = workplace;
                        // The handlers are subscribed only on this path, so only modules added
                        // here report title changes and close through Module_Close.
                        module.TextChanged += new EventHandler(Module_TextChanged);

                        // Get the main control's panel for adding new control
                        Control parentCtrl = (Control)workplace.Workplace;
                        // The name is built from the child count before the add. For example, a
                        // panel named "main" with two children gives "main_ctrl3".
                        int ctrlCount = parentCtrl.Controls.Count + 1;

                        ctrl.Name = parentCtrl.Name + "_ctrl" + ctrlCount;
                        ctrl.Dock = DockStyle.Fill;
                        ctrl.Location = new System.Drawing.Point(0, 0);
                        module.Close += new System.ComponentModel.CancelEventHandler(Module_Close);

                        // Add control to main control's panel 
                        parentCtrl.Controls.Add(ctrl);
                        // With loadVisible false the control is still added to the panel, but it
                        // stays hidden until ShowModule or LoadModule shows it.
                        if (!loadVisible)
                        {
                            ctrl.Visible = false;
                        }
                        else
                        {
                            ctrl.Show();
                            ctrl.BringToFront();
                        }

                        res = module;
                    }
                }
            }

            return res;
        }

        /// <summary>
        /// Show a module in a umbrella control
        /// </summary>
        /// <param name="workplace">Workplace that have a panel for adding controls</param>
        /// <param name="module">Module to show</param>
        /// <param name="refresh">Refresh the module after showing it</param>
        /// <returns>True if the module was found and shown</returns>
        public static bool ShowModule(IAppWorkplace workplace, IAppModuleVisual module, bool refresh)
        {
            // Stays false when either argument is null or the module is not a direct child of the
            // panel.
            bool res = false;

            if (module != null && workplace != null)
            {
                // Check if currect module is modal, and this module is other
                // tren modal module then return false
                if (workplace.ActiveModule != null)
                {
                    // While a modal module is active, only that same module can be shown, and the
                    // panel is not searched.
                    if (workplace.ActiveModule.Modal && module != workplace.ActiveModule)
                    {
                        return false;
                    }
                }

                // Search for module, is module then show him other dont
                foreach (Control ctrl in ((Control)workplace.Workplace).Controls)
                {
                    // Reference comparison, so only this exact instance matches.
                    if (ctrl == module)
                    {
                        res = true;
                        ctrl.Show();
                        ctrl.BringToFront();

                        if (refresh)
                        {
                            module.Refresh(null, new EventArgs());
                        }
                        break;
                    }
                }
            }

            return res;
        }

        /// <summary>
        /// Remove module frome panel
        /// </summary>
        /// <param name="workplace">Current workplace</param>
        /// <param name="module">Module's instance that tou want to remove</param>
        /// <param name="m">Returned IAppModulePanel is a caller module if exists if not then is
        /// panel's toppest top module, if there is nte more modules then return null</param>
        /// <returns>True if success</returns>
        public static bool RemoveModule(IAppWorkplace workplace, IAppModuleVisual module, out IAppModuleVisual m)
        {
            // Returns false both when the module is not in the panel and when its AllowCloseModule
            // refuses; in both cases m stays null.
            bool res = false;

            m = null;
            if (CheckModuleExists(workplace, module))
            {
                if (!module.AllowCloseModule())
                {
                    res = false;
                }
                else
                {
                    ((Control)workplace.Workplace).Controls.Remove((Control)module);
                    res = true;

                    // The module to show next is chosen in this order: the caller, then the active
                    // module if it is a different one, then the first module child of the
                    // workplace control.
                    m = module.CallerModule;

                    if (m == null && module != workplace.ActiveModule && workplace.ActiveModule != null)
                    {
                        m = workplace.ActiveModule;
                    }

                    // If module dont have a caller module then ...
                    if (m == null && ((Control)workplace).Controls.Count > 0)
                    {
                        // ... search for other module
                        foreach (Control ctrl in ((Control)workplace).Controls)
                        {
                            m = ctrl as IAppModuleVisual;
                            if (m != null)
                            {
                                break;
                            }
                        }
                    }
                }
            }

            return res;
        }

        /// <summary>
        /// Returns false and hides nothing when any panel child is modal. Every child must
        /// implement IAppModuleVisual, since each one is cast directly.
        /// </summary>
        public static bool HideAllModules(IAppWorkplace workplace)
        {
            bool res;

            res = true;
            if (workplace != null)
            {
                foreach (Control ctrl in ((Control)workplace.Workplace).Controls)
                {
                    if (((IAppModuleVisual)ctrl).Modal)
                    {
                        res = false;
                        break;
                    }
                }

                // The check runs in a separate pass before any hiding, so the panel is never left
                // partly hidden.
                if (res)
                {
                    foreach (Control ctrl in ((Control)workplace.Workplace).Controls)
                    {
                        if (ctrl.Visible)
                        {
                            ctrl.Hide();
                        }
                    }
                }
            }

            return res;
        }
        #endregion

        #region Auxiliar Methods

        /// <summary>
        /// Copies the module's text to its workplace's Text. It relies on HostWorkplace, which
        /// LoadModule sets before subscribing this handler.
        /// </summary>
        private static void Module_TextChanged(object sender, EventArgs e)
        {
            IAppModuleVisual module = sender as IAppModuleVisual;

            module.HostWorkplace.Text = module.Text;
        }

        private static void Module_Close(object sender, CancelEventArgs e)
        {
            IAppModuleVisual module = sender as IAppModuleVisual;

            if (module != null)
            {
                IAppModuleVisual caller = module.CallerModule;
                IAppWorkplace workplace = module.HostWorkplace;

                // The caller is refreshed only when the close was not cancelled. The removal below
                // is requested whatever the value of e.Cancel.
                if (caller != null && !e.Cancel)
                {
                    caller.Refresh(sender, e);
                }

                workplace.RemoveModule(module);

                // If the caller is still loaded in its own workplace it is shown without a
                // refresh; otherwise the workplace's active module is shown.
                if (caller != null && caller.HostWorkplace.CheckModuleExists(caller))
                {
                    caller.HostWorkplace.ShowModule(caller, false);
                }
                else if (workplace.ActiveModule != null)
                {
                    workplace.ShowModule(workplace.ActiveModule);
                }
            }
        }

        /// <summary>
        /// Matches the exact runtime type, so derived types do not count as the same module.
        /// </summary>
        private static IAppModuleVisual GetModuleOfType(IAppWorkplace workplace, Type type)
        {
            IAppModuleVisual res = null;

            if (workplace != null)
            {
                IAppModuleVisual mod;

                foreach (Control ctrl in ((Control)workplace.Workplace).Controls)
                {
                    mod = ctrl as IAppModuleVisual;

                    if (mod != null && mod.GetType() == type)
                    {
                        res = mod;
                        break;
                    }
                }
            }

            return res;
        }

        /// <summary>
        /// Returns the given instance if it is a direct module child of the panel, or null
        /// otherwise.
        /// </summary>
        public static IAppModuleVisual GetModule(IAppWorkplace workplace, IAppModuleVisual module)
        {
            IAppModuleVisual res = null;
            
            if (workplace != null)
            {
                IAppModuleVisual m;
                
                foreach (Control ctrl in ((Control)workplace.Workplace).Controls)
                {
                    m = ctrl as IAppModuleVisual;

                    if (m != null && m == module)
                    {
                        res = m;
                        break;
                    }
                }
            }

            return res;
        }

        public static bool CheckModuleExists(IAppWorkplace workplace, IAppModuleVisual module)
        {
            // Because GetModule returns null when nothing is found, a null module always counts as
            // existing, even when the workplace is null.
            return GetModule(workplace, module) == module;
        }

        /// <summary>
        /// The first pass stops at the first modal module or the first module whose
        /// AllowCloseModule refuses. Because of short-circuit evaluation, AllowCloseModule is not
        /// called on a modal module.
        /// </summary>
        public static bool UnloadAllModules(IAppWorkplace workplace)
        {
            bool allow;

            allow = true;
            if (workplace != null)
            {
                IAppModuleVisual mod;
                foreach (Control ctrl in ((Control)workplace.Workplace).Controls)
                {
                    mod = ctrl as IAppModuleVisual;
                    allow &= !mod.Modal && mod.AllowCloseModule();
                    if (!allow)
                    {
                        break;
                    }
                }

                if (allow)
                {
                    // Controls are removed from the last index down, so the indices still to be
                    // visited stay valid. Removing them this way does not raise the modules' Close
                    // events.
                    for (int i = ((Control)workplace.Workplace).Controls.Count - 1; i >= 0; i--)
                    {
                        Control ctrl = ((Control)workplace.Workplace).Controls[i];
                        ((Control)workplace.Workplace).Controls.Remove(ctrl);
                    }
                }
            }

            return allow;
        }
        #endregion
    }
}
