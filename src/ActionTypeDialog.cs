/*
 * Lets the user pick one action type to add. On Load it reads the default actions from
 * ActionFactory and groups them by category code, one tab per category. Each tab shows its actions
 * as buttons in a two-column grid, with the action's description as a tooltip. Clicking a button
 * stores that action in Action and ends the dialog with OK; Cancel ends it with Action left null.
 */
using Rufini.Actions;
using Rufini.Utility;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;

namespace Rufini
{
    class ActionTypeDialog : Form
    {
        RufiniAction action;
        private IContainer components;
        private TabControl tcTypes;
        private Button bCancel;
        private ToolTip ttAction;
        public RufiniAction Action { get { return action; } }

        public ActionTypeDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// If the actions file is missing or its XML cannot be read, a message is shown and an
        /// empty list is returned, because AddRange never ran; Load then builds no tabs. Any other
        /// exception is not caught here.
        /// </summary>
        private List<RufiniAction> LoadDefaultActions()
        {
            List<RufiniAction> actions = new List<RufiniAction>();
            
            try
            {
                actions.AddRange(ActionFactory.GetDefaultActions());
            }
            catch (FileNotFoundException e)
            {
                MessageBox.Show(this, string.Format("\"{0}\" is missing!", e.FileName), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (XmlException e)
            {
                MessageBox.Show(this, string.Format("An error occurred while reading actions.xml:\n{0}", e.Message), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return actions;
        }

        private void ActionTypeDialog_Load(object sender, EventArgs e)
        {
            List<RufiniAction> actions = LoadDefaultActions();

            Dictionary<string, List<RufiniAction>> categories = new Dictionary<string, List<RufiniAction>>();

            foreach (RufiniAction action in actions)
            {
                // Actions with no category code are gathered under "Other".
                string c = action.CategoryCode ?? "Other";
                List<RufiniAction> list;
                if (categories.ContainsKey(c))
                {
                    list = categories[c];
                }
                else
                {
                    list = new List<RufiniAction>();
                    categories.Add(c, list);
                }
                list.Add(action);
            }

            // Tabs are ordered by category key, and the buttons inside each tab by action name.
            foreach (KeyValuePair<string, List<RufiniAction>> category in categories.OrderBy(x=>x.Key))
            {
                TabPage tab = new TabPage(category.Key);
                tab.BackColor = SystemColors.Window;
                tab.AutoScroll = true;

                TableLayoutPanel table = new TableLayoutPanel();
                table.Dock = DockStyle.Top;
                table.BackColor = Color.Transparent;

                int cols = 2;
                // Two buttons fit per row, rounding up: 5 actions give (5 + 1) / 2 = 3 rows, and
                // the table is 3 × 30 = 90 px tall.
                int rows = (category.Value.Count + 1) / 2;
                table.ColumnCount = cols;
                table.RowCount = rows;
                float columnPercent = 100f / table.ColumnCount;
                for (int c = 0; c < table.ColumnCount; c++)
                {
                    table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, columnPercent));
                }

                int rowHeight = 30;
                table.Height = rowHeight * table.RowCount;

                for (int r = 0; r < table.RowCount; r++)
                {
                    table.RowStyles.Add(new RowStyle(SizeType.Absolute, rowHeight));
                }

                int index = 0;
                IOrderedEnumerable<RufiniAction> orderedActions = category.Value.OrderBy(x => x.Name);
                foreach (RufiniAction action in orderedActions)
                {
                    Button bAction = new Button();
                    bAction.Text = action.Name;
                    bAction.Dock = DockStyle.Fill;
                    bAction.Tag = action;
                    bAction.Click+=new EventHandler(bAction_Click);

                    // Buttons fill the grid left to right and then down: index 4 lands in column 4
                    // % 2 = 0, row 4 / 2 = 2.
                    table.Controls.Add(bAction, index % cols, index / cols);

                    ttAction.SetToolTip(bAction, action.Description);
                    index++;
                }

                tab.Controls.Add(table);
                tcTypes.TabPages.Add(tab);
            }
        }

        private void bCancel_Click(object sender, EventArgs e)
        {
            // This button is also the form's CancelButton and has DialogResult Cancel, so Escape
            // ends the dialog the same way.
            DialogResult = DialogResult.Cancel;
        }

        private void bAction_Click(object sender, EventArgs e)
        {
            // The Tag holds the action object from the loaded list, and it is handed out as it is.
            action = (sender as Button).Tag as RufiniAction;
            DialogResult = DialogResult.OK;
            this.Dispose();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The Load handler is wired here, so the tabs are built when the form is first shown
        /// rather than in the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.tcTypes = new TabControl();
            this.bCancel = new Button();
            this.ttAction = new ToolTip(this.components);
            this.SuspendLayout();
            // 
            // tcTypes
            // 
            this.tcTypes.Dock = DockStyle.Top;
            this.tcTypes.Location = new Point(0, 0);
            this.tcTypes.Multiline = true;
            this.tcTypes.Name = "tcTypes";
            this.tcTypes.SelectedIndex = 0;
            this.tcTypes.Size = new Size(484, 320);
            this.tcTypes.TabIndex = 0;
            // 
            // bCancel
            // 
            this.bCancel.DialogResult = DialogResult.Cancel;
            this.bCancel.Dock = DockStyle.Top;
            this.bCancel.Location = new Point(0, 320);
            this.bCancel.Name = "bCancel";
            this.bCancel.Size = new Size(484, 23);
            this.bCancel.TabIndex = 1;
            this.bCancel.Text = "Cancel";
            this.bCancel.UseVisualStyleBackColor = true;
            this.bCancel.Click += new EventHandler(this.bCancel_Click);
            // 
            // ActionTypeDialog
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.bCancel;
            this.ClientSize = new Size(484, 344);
            this.Controls.Add(this.bCancel);
            this.Controls.Add(this.tcTypes);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ActionTypeDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Add Action";
            this.Load += new EventHandler(this.ActionTypeDialog_Load);
            this.ResumeLayout(false);
        }
    }
}
