/*
 * A control with a drop-down of source items and a list of chosen ones. The constructor fills
 * both, the Add and Remove buttons change the list, and Selection reads the values back out of the
 * list in their shown order. Nothing stops the same source item from being added again, so
 * Selection can hold duplicate values.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Rufini.Structures;

namespace Rufini.Controls
{
    /// <summary>
    /// Builds an ordered list of items chosen from a source: Add appends the item picked in the
    /// drop-down, Remove takes the selected item out of the list. Selection gives their values.
    /// </summary>
    public class ListBuilder : Control
    {
        private ComboBox cbSource;
        private Button bAdd;
        private ListBox lbSelection;
        private Button bRemove;

        public int[] Selection
        {
            // Every item is a LabelValuePair<int>, whether it came from the source or was made for
            // a missing value, so the cast holds.
            get { return this.lbSelection.Items.Cast<LabelValuePair<int>>().Select(x => x.Value).ToArray(); }
        }

        /// <summary>
        /// A selected value missing from the source is kept and shown as its number.
        /// </summary>
        public ListBuilder(List<LabelValuePair<int>> source, int[] selection)
        {
            InitializeComponent();
            this.cbSource.Items.AddRange(source.ToArray());
            foreach (int value in selection)
            {
                this.lbSelection.Items.Add(source.Find(x => x.Value == value) ?? new LabelValuePair<int>(value.ToString(), value));
            }
        }

        private void bAdd_Click(object sender, EventArgs e)
        {
            if (this.cbSource.SelectedItem != null)
            {
                // This adds the same object the source holds, so adding it twice gives two entries
                // with one value.
                this.lbSelection.Items.Add(this.cbSource.SelectedItem);
            }
        }

        private void bRemove_Click(object sender, EventArgs e)
        {
            if (this.lbSelection.SelectedIndex >= 0)
            {
                this.lbSelection.Items.RemoveAt(this.lbSelection.SelectedIndex);
            }
        }

        private void InitializeComponent()
        {
            this.cbSource = new ComboBox();
            this.bAdd = new Button();
            this.lbSelection = new ListBox();
            this.bRemove = new Button();
            this.SuspendLayout();
            // 
            // cbSource
            // 
            this.cbSource.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbSource.Location = new Point(0, 0);
            this.cbSource.Name = "cbSource";
            this.cbSource.Size = new Size(160, 21);
            this.cbSource.TabIndex = 0;
            // 
            // bAdd
            // 
            this.bAdd.Location = new Point(166, 0);
            this.bAdd.Name = "bAdd";
            this.bAdd.Size = new Size(75, 23);
            this.bAdd.TabIndex = 1;
            this.bAdd.Text = "Add";
            this.bAdd.UseVisualStyleBackColor = true;
            this.bAdd.Click += new EventHandler(this.bAdd_Click);
            // 
            // lbSelection
            // 
            this.lbSelection.IntegralHeight = false;
            this.lbSelection.Location = new Point(0, 27);
            this.lbSelection.Name = "lbSelection";
            this.lbSelection.Size = new Size(160, 69);
            this.lbSelection.TabIndex = 2;
            // 
            // bRemove
            // 
            this.bRemove.Location = new Point(166, 27);
            this.bRemove.Name = "bRemove";
            this.bRemove.Size = new Size(75, 23);
            this.bRemove.TabIndex = 3;
            this.bRemove.Text = "Remove";
            this.bRemove.UseVisualStyleBackColor = true;
            this.bRemove.Click += new EventHandler(this.bRemove_Click);
            // 
            // ListBuilder
            // 
            this.Controls.Add(this.cbSource);
            this.Controls.Add(this.bAdd);
            this.Controls.Add(this.lbSelection);
            this.Controls.Add(this.bRemove);
            this.Size = new Size(241, 96);
            this.ResumeLayout(false);
        }
    }
}
