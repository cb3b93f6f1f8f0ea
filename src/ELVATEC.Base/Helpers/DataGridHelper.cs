/*
 * Sets a Gizmox DataGridView's height to fit its rows plus header and a browser-dependent
 * scrollbar margin, capped at a maximum, while keeping its width.
 */
using System;
using System.Linq;
using Gizmox.WebGUI.Forms;
using System.Drawing;
namespace ELVATEC.Base.Helpers
{
    public static class DataGridHelper
    {
        public static void SetSize(DataGridView dgv, int maxHeight, string userAgent)
        {
            //Calculate actual height of dgv
            int actualHeight = 0;
            foreach (DataGridViewRow row in dgv.Rows)
            {
                actualHeight += row.Height;
            }

            // Add header cells
            actualHeight += dgv.ColumnHeadersHeight;

            //Add additional space to prepare scrollbar
            if (userAgent.ToUpper().Contains("CHROME"))
                actualHeight += 19;
            else
                actualHeight += 2;

            // Example: three 22 px rows, a 23 px header and a Chrome agent give 66+23+19=108, so a
            // maxHeight of 100 yields 100.
            if (actualHeight > maxHeight)
                actualHeight = maxHeight;

            dgv.Size = new Size(dgv.Size.Width, actualHeight);
        }
    }
}
