using System.Collections.Generic;
using Gizmox.WebGUI.Forms;

namespace telnorix.WebGUI.Common
{
    /// <summary>
    /// Moves control bindings from one binding source to another.
    /// </summary>
    public static class BindingSourceHelper
    {
        /// <summary>
        /// Binds every control under the root that is bound to the design-time source to the runtime source instead;
        /// the design-time reference then points to the runtime source.
        /// </summary>
        public static void ChangeDataSourceBinding(Control rootControl, ref BindingSource designBS, BindingSource runtimeBS)
        {
            ChangeBindings(rootControl, designBS, runtimeBS);
            designBS = runtimeBS;
        }

        private static void ChangeBindings(Control control, BindingSource designBS, BindingSource runtimeBS)
        {
            List<Binding> bindings = new List<Binding>();
            foreach (Binding binding in control.DataBindings)
            {
                if (binding.DataSource == designBS)
                {
                    bindings.Add(binding);
                }
            }
            foreach (Binding binding in bindings)
            {
                control.DataBindings.Remove(binding);
                control.DataBindings.Add(binding.PropertyName, runtimeBS, binding.BindingMemberInfo.BindingField);
            }
            foreach (Control child in control.Controls)
            {
                ChangeBindings(child, designBS, runtimeBS);
            }
        }
    }
}
