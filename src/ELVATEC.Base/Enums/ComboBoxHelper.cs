using System.Collections.Generic;
using Gizmox.WebGUI.Forms;
using telnorix.Base;

namespace ELVATEC.Base.Enums
{
    /// <summary>
    /// Combo box con i membri di un'enumerazione (elementi EnumHelper: testo = descrizione, valore = membro).
    /// Sta in ELVATEC.Base.Enums, il namespace che tutti i chiamanti importano.
    /// </summary>
    public static class ComboBoxHelper
    {
        public static void SetupDataSource<T>(ComboBox comboBox, bool selectFirst = false) where T : struct
        {
            List<EnumHelper<T>> items = EnumHelper.GetEnumList<T>();
            // These strings must match the property names of EnumHelper<T>.
            comboBox.DisplayMember = "EnumDescription";
            comboBox.ValueMember = "EnumValue";
            comboBox.DataSource = items;
            // The first item is selected only with selectFirst and a non-empty list.
            if (selectFirst && items.Count > 0)
            {
                comboBox.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Seleziona l'elemento il cui nome o descrizione è il testo dato
        /// </summary>
        public static void SelectStringValue(ComboBox comboBox, string value)
        {
            // The first matching item wins; if none matches, SelectedIndex stays as it was.
            int index = 0;
            foreach (object item in comboBox.Items)
            {
                // Items without an EnumValue property are matched only by their ToString text.
                var enumItem = item.GetType().GetProperty("EnumValue");
                // EnumValue is compared through ToString, which for an enum member gives its name,
                // not its number.
                if ((enumItem != null && enumItem.GetValue(item, null).ToString() == value) || item.ToString() == value)
                {
                    comboBox.SelectedIndex = index;
                    return;
                }
                index++;
            }
        }
    }
}
