/*
 * Two root identifiers, each labelled with a display text through DescriptionAttribute.
 */
using System.ComponentModel;

namespace ELVATEC.Modules
{
    public enum RootID
    {
        [Description("Modelli")]
        MODELLI = 1,
        [Description("Piano di Protezione Civile")]
        PIANOPROTEZIONECIVILE = 2

    }
}
