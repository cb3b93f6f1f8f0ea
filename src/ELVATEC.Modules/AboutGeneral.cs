/*
 * Fills the about dialog when it loads: the caption and name label get the application name, the
 * logo is set, the file version of the executing assembly is read, and resource text is placed
 * into a helper-supplied HTML template.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using Gizmox.WebGUI.Common;
using Gizmox.WebGUI.Forms;
using Gizmox.WebGUI.Common.Resources;
using ELVATEC.Base.Helpers;

namespace ELVATEC.Modules
{
  public partial class AboutGeneral : Form
  {
    public AboutGeneral()
    {
      this.Context.CurrentUICulture = VWGContext.Current.CurrentUICulture;
      InitializeComponent();
    }

    private void AboutGeneral_Load(object sender, EventArgs e)
    {
      // The resource caption acts as a format string, so a "{0}" in it receives the application
      // name.
      this.Text = string.Format(this.Text, BL.AppNameDefinition.AppName);
      imgAbout.Image = new ImageResourceHandle("Logo.circle_logo.gif");
      lblApplicationName.Text = BL.AppNameDefinition.AppName;


      string versionNo=string.Empty;

      try
      {
        Assembly _asm= Assembly.GetExecutingAssembly();
        FileVersionInfo versionInfo= FileVersionInfo.GetVersionInfo(_asm.Location);
				versionNo=versionInfo.FileVersion;
			}
      catch
      {
      }

      lblAppVersion.Text=versionNo;
      string strHTM=Resources._0_is_developed_by_GarvoLio_a_h;

      HTMBoxHelper htmBoxExt=new HTMBoxHelper(this, "transparent");
			// BaseHTML is used as a format string whose "{0}" takes the resource text.
			htmAboutText.Html=string.Format(htmBoxExt.BaseHTML, strHTM);
    }

    private void btnClose_Click(object sender, EventArgs e)
    {
      this.Close();
    }
  }
}
