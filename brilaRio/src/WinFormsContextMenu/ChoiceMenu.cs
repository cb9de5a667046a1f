using System;
using System.Drawing;
using System.Windows.Forms;

namespace WinFormsContextMenu
{
    /// <summary>
    /// The pop-up list of an item's choices: one entry a choice, the current one checked. A click
    /// on an entry hands its index to the caller.
    /// </summary>
    public class ChoiceMenu : ContextMenuStrip
    {
        public ChoiceMenu(string[] choices, int current, Action<int> choose)
        {
            this.ShowCheckMargin = true;
            this.ShowImageMargin = false;
            for (int i = 0; i < choices.Length; i++)
            {
                int index = i;
                ToolStripMenuItem item = new ToolStripMenuItem(choices[i]);
                item.Name = "choice_" + i;
                item.Checked = i == current;
                item.Click += delegate { choose(index); };
                this.Items.Add(item);
            }
        }
    }
}
