/*
 * Tab control whose tabs act as rolodex pages chosen by first letter, shown without close buttons.
 * Pages are created from names, and each addition raises RolodexPageAdded so handlers can fill the
 * new page. ActivateRolodexTab relies on the tabs being in ascending order of first letter.
 * SetForFilter swaps between showing the rolodex pages and showing the other tabs.
 */
using System;
using Gizmox.WebGUI.Common;
using Gizmox.WebGUI.Forms;
using telnorix.WebGUI.Controls.Events;

namespace telnorix.WebGUI.Controls
{
    public class Rolodex : WorkspaceTabs
    {
        private System.ComponentModel.IContainer components;

        public Rolodex()
            : base()
        {
            InitializeComponent();
            ShowCloseButton = false;
        }

        #region events

        public event RolodexPageAddedEventHandler RolodexPageAdded;

        private void OnRolodexPageAdded(RolodexPage page)
        {
            if (RolodexPageAdded != null)
                RolodexPageAdded(this, new RolodexPageAddedEventArgs(page));
        }

        #endregion

        /// <summary>
        /// Splits on commas and trims each part, so "A-F, G-M" makes pages "A-F" and "G-M"; empty
        /// parts still make pages with empty names. The first tab is selected afterwards.
        /// </summary>
        public void CreatePages(string pageNames)
        {
            string[] sections = pageNames.Split(',');

            foreach (string section in sections)
            {
                AddRolodexPage(section.Trim());
            }

            base.SelectedIndex = 0;
        }

        public void AddRolodexPage(string pageName)
        {
            RolodexPage rp = new RolodexPage(pageName);
            base.TabPages.Add(rp);
            OnRolodexPageAdded(rp);
        }

        public void ActivateRolodexTab(char firstletter)
        {
            // Walks backwards over visible tabs. The last tab takes any letter at or after its own
            // first letter, and any other tab takes letters from its own first letter up to, but
            // not including, the next tab's. With tabs A, H and P, 'K' fails on P and selects H. A
            // letter below every first letter leaves the selection unchanged. Letters compare by
            // character code, so case matters, and each checked tab needs non-empty text.
            for (int i = this.TabPages.Count - 1; i >= 0; i--)
            {
                if (this.TabPages[i].Visible)
                {
                    String sFirstLetter = ((Control)this.TabPages[i]).Text.Substring(0, 1);
                    char cFirstLetter = char.Parse(sFirstLetter);

                    if (i == TabPages.Count - 1)
                    {
                        //if last entry in list
                        if (firstletter >= cFirstLetter)
                        {
                            //we're done
                            base.SelectedIndex = i;
                            break;
                        }
                    }
                    else
                    {
                        //not last entry, check if its between this and next
                        sFirstLetter = ((Control)this.TabPages[i + 1]).Text.Substring(0, 1);
                        char cNextFirstLetter = char.Parse(sFirstLetter);
                        if (cFirstLetter <= firstletter && firstletter < cNextFirstLetter)
                        {
                            //we're done
                            base.SelectedIndex = i;
                            break;
                        }
                    }
                }
            }
        }

        public void SetForFilter(bool turnOn)
        {
            WorkspaceTab oldActiveTab = (WorkspaceTab)base.SelectedItem;
            WorkspaceTab newActiveTab = null;

            // True shows only RolodexPage tabs and false only the others; the first tab left
            // visible becomes the fallback selection.
            foreach (WorkspaceTab oWs in TabPages)
            {
                if (oWs is RolodexPage)
                    oWs.Visible = turnOn;
                else
                    oWs.Visible = !turnOn;

                if (oWs.Visible && newActiveTab == null)
                    newActiveTab = oWs;
            }

            // The selection changes only when the tab that was selected has just been hidden.
            if (!oldActiveTab.Visible)
                base.SelectedItem = newActiveTab;
        }

        #region .NET stuff

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {

        }
        #endregion
    }
}
