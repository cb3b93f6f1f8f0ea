/*
 * Adds no behaviour to BaseEntityController; the attributes make it available as a toolbox
 * component that opens in the code view rather than in a designer.
 */
using System.ComponentModel;
using System.ComponentModel.Design;
using telnorix.Application.Interfaces;
using telnorix.Base;
using telnorix.Base.Enums;
using telnorix.Base.Interfaces;
using telnorix.WebGUI.Entities.Interfaces;
using Gizmox.WebGUI.Common.Resources;
using Gizmox.WebGUI.Forms;

namespace telnorix.WebGUI.Entities.Controllers
{
    [ToolboxItem(true), DesignerCategory("code")]
    public class SingleEntityController : BaseEntityController
    {
        public SingleEntityController()
        {
        }

    }
}
