/*
 * Builds a modal editor for the parameters of one RufiniAction. The constructor creates the
 * designer controls and then fills a two-column table: the action's description spans the top row,
 * and each parameter gets a label beside an input control chosen by the parameter's type. Each
 * input control stores its parameter name in its Tag. When OK is pressed, UpdateInstance walks the
 * table, matches each control by its type and writes its value back through SetValue on the action
 * passed in, which the Action property returns. Cancel closes the form without writing anything
 * back.
 */
using Mother4Util.Strings;
using Mother4Util.Strings.Dialogs;
using Mother4Util.Utility.Dialogs;
using Rufini.Actions;
using Rufini.Actions.ParamTypes;
using Rufini.Controls;
using Rufini.Structures;
using Rufini.Utility;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Rufini
{
    class ActionDialog : Form
    {
        /// <summary>
        /// This table is built in PopulateParamControls and read again by UpdateInstance, so the
        /// controls found on save are exactly the ones created here.
        /// </summary>
        TableLayoutPanel tlpParams;
        RufiniAction action;
        StringFile stringFile;
        private IContainer components;
        private GroupBox gbAction;
        private Button bSave;
        private Button bCancel;
        public RufiniAction Action { get { return action; } }

        /// <summary>
        /// InitializeComponent must run first because it creates gbAction, which
        /// PopulateParamControls titles and fills; action must also be assigned before that call,
        /// since every control reads its starting value from it.
        /// </summary>
        public ActionDialog(StringFile stringFile, RufiniAction action)
        {
            InitializeComponent();
            this.stringFile = stringFile;
            this.action = action;
            PopulateParamControls();
        }

        T GetParamValue<T>(string param)
        {
            return action.GetValue<T>(param);
        }

        /// <summary>
        /// The label always comes first in the list and the input control second. A parameter of a
        /// type not handled below gets only its label, so nothing is saved for it.
        /// </summary>
        List<Control> CreateControlsFromParam(ActionParam param)
        {
            List<Control> controls = new List<Control>();
            Label lbl = new Label();
            lbl.Text = string.Format("{0}:", param.Description);
            lbl.Padding = new Padding(0, 5, 0, 0);
            lbl.AutoSize = true;
            controls.Add(lbl);
            Control c = null;
            if (param.Type == typeof(RufiniString))
            {
                LinkLabel link = new LinkLabel();
                RufiniString str = GetParamValue<RufiniString>(param.Name);
                // A string with null Names is treated as not chosen yet, so the link shows a
                // prompt instead of a qualified name.
                link.Text = (str.Names != null) ? str.QualifiedName : "Select string";
                link.Padding = new Padding(0, 5, 0, 0);
                link.AutoSize = true;
                // The picker is seeded with the value read when the control was built. On OK only
                // the link text changes; UpdateInstance later turns that text back into a string
                // with stringFile.Get.
                link.Click += (sender, e) =>
                {
                    StringDialog dlg = new StringDialog(stringFile, true, str);
                    DialogResult result = dlg.ShowDialog(this);
                    if (result == DialogResult.OK)
                    {
                        link.Text = dlg.SelectedString.QualifiedName;
                    }
                    dlg.Dispose();
                };
                c = link;
            }
            else if (param.Type == typeof(string))
            {
                c = new TextBox()
                {
                    Size = new Size(240, 12),
                    Text = GetParamValue<string>(param.Name)
                };
            }
            else if (param.Type == typeof(RufiniOption))
            {
                ComboBox combobox = new ComboBox();
                combobox.DropDownStyle = ComboBoxStyle.DropDownList;
                // A string[] Tag supplies the choices. The box widens to fit the widest item plus
                // room for a scrollbar: an item 150 px wide plus a 17 px scrollbar gives 167, used
                // only if that is larger than the default width.
                if (param.Tag is string[])
                {
                    string[] items = param.Tag as string[];
                    combobox.Items.AddRange(items);
                    int width = combobox.Width;
                    foreach (string item in items)
                    {
                        int w = TextRenderer.MeasureText(item, combobox.Font).Width + SystemInformation.VerticalScrollBarWidth;
                        if (w > width)
                        {
                            width = w;
                        }
                    }
                    combobox.Width = width;
                }
                // The stored Option is used directly as the index into the items, and
                // UpdateInstance saves SelectedIndex back the same way.
                combobox.SelectedIndex = GetParamValue<RufiniOption>(param.Name).Option;
                c = combobox;
            }
            else if (param.Type == typeof(RufiniArray<int>))
            {
                // The Tag, when present, is the list of choices the builder offers. A missing
                // stored array starts the builder with nothing selected.
                List<LabelValuePair<int>> source = param.Tag != null ? param.Tag as List<LabelValuePair<int>> : new List<LabelValuePair<int>>();
                RufiniArray<int> arr = GetParamValue<RufiniArray<int>>(param.Name);
                ListBuilder lb = new ListBuilder(source, arr == null ? new int[] { } : arr.Array);
                c = lb;
            }
            else if (param.Type == typeof(Color))
            {
                PictureBox colbox = new PictureBox();
                colbox.Size = new Size(64, 32);
                colbox.BorderStyle = BorderStyle.FixedSingle;
                colbox.BackgroundImage = Properties.Resources.check;
                colbox.BackColor = GetParamValue<Color>(param.Name);
                colbox.Click += (sender, e) =>
                {
                    ColorEditDialog dlg = new ColorEditDialog(colbox.BackColor);
                    DialogResult result = dlg.ShowDialog(this);
                    if (result == DialogResult.OK)
                    {
                        colbox.BackColor = dlg.Color;
                    }
                    dlg.Dispose();
                };
                // On each repaint the whole box is filled with BackColor on top of the checkered
                // background image.
                colbox.Paint += (sender, e) =>
                {
                    using (SolidBrush brush = new SolidBrush(colbox.BackColor))
                    {
                        e.Graphics.FillRectangle(brush, new Rectangle(new Point(), colbox.Size));
                    }
                };
                c = colbox;
            }
            else if (param.Type == typeof(int))
            {
                // An int[] Tag holds {minimum, maximum}; without one the full int range is
                // allowed. The stored value is clamped into range before it is assigned: with Tag
                // {0, 10} and a stored 15, Max(0, 15) = 15 and Min(10, 15) = 10.
                int[] tag = param.Tag != null ? (param.Tag as int[]) : new int[] { int.MinValue, int.MaxValue };
                NumericUpDown nud = new NumericUpDown();
                nud.Minimum = tag[0];
                nud.Maximum = tag[1];
                decimal val = GetParamValue<int>(param.Name);
                nud.Value = Math.Min(tag[1], Math.Max(tag[0], val));
                c = nud;
            }
            else if (param.Type == typeof(float))
            {
                // Float bounds come from a decimal[] Tag, or the full decimal range without one.
                // The value is converted to decimal and clamped the same way as ints, and is shown
                // to three places with a step of 0.1.
                decimal[] tag = param.Tag != null ? (param.Tag as decimal[]) : new decimal[] { decimal.MinValue, decimal.MaxValue };
                NumericUpDown nud = new NumericUpDown();
                nud.Minimum = tag[0];
                nud.Maximum = tag[1];
                nud.DecimalPlaces = 3;
                nud.Increment = 0.1m;
                decimal val = new decimal(GetParamValue<float>(param.Name));
                nud.Value = Math.Min(tag[1], Math.Max(tag[0], val));
                c = nud;
            }
            else if (param.Type == typeof(bool))
            {
                c = new CheckBox()
                {
                    AutoSize = true,
                    Padding = new Padding(0, 3, 0, 0),
                    Checked = GetParamValue<bool>(param.Name)
                };
            }

            // The parameter name in Tag is the only link UpdateInstance has between a control and
            // the parameter it sets.
            if (c != null)
            {
                c.Tag = param.Name;
                controls.Add(c);
            }

            return controls;
        }

        private void PopulateParamControls()
        {
            gbAction.Text = action.Name;
            tlpParams = new TableLayoutPanel();
            tlpParams.Location = new Point(0, 16);
            tlpParams.BackColor = Color.Transparent;
            tlpParams.AutoSize = true;
            tlpParams.AutoSizeMode = AutoSizeMode.GrowOnly;
            tlpParams.ColumnCount = 2;
            tlpParams.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            tlpParams.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            // Row 0 holds the description, and at least one more row is kept for the parameters or
            // the "No parameters." note: 3 parameters give 4 rows, and 0 give 2.
            tlpParams.RowCount = Math.Max(1, action.Params.Count) + 1;
            Label description = new Label();
            description.AutoSize = true;
            description.Text = action.Description;
            description.Padding = new Padding(0, 0, 0, 10);
            tlpParams.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            tlpParams.Controls.Add(description, 0, 0);
            tlpParams.SetColumnSpan(description, 2);

            if (action.Params.Count > 0)
            {
                int row = 1;
                foreach (ActionParam param in action.Params)
                {
                    List<Control> controls = CreateControlsFromParam(param);
                    int rowHeight = 0;
                    for (int c = 0; c < controls.Count; c++)
                    {
                        Control ctrl = controls[c];
                        if (c == 0)
                        {
                            // Docking the label to the right pushes it against the input column.
                            ctrl.Dock = DockStyle.Right;
                        }
                        // The row is as tall as its tallest control plus that control's vertical
                        // margins: a 32 px colour box with 3 px margins above and below needs 38,
                        // which beats a shorter label.
                        if (rowHeight < ctrl.Size.Height + ctrl.Margin.Vertical)
                        {
                            rowHeight = ctrl.Size.Height + ctrl.Margin.Vertical;
                        }
                        // Index 0 (the label) goes in column 0 and the input control in column 1
                        // of the same row.
                        tlpParams.Controls.Add(ctrl, c == 0 ? 0 : 1, row);
                    }
                    // Each parameter row is given a fixed height taken from the controls placed in
                    // it.
                    tlpParams.RowStyles.Add(new RowStyle(SizeType.Absolute, rowHeight));
                    row++;
                }
            }
            else
            {
                Label lblNoParams = new Label();
                lblNoParams.AutoSize = true;
                lblNoParams.Text = "No parameters.";
                lblNoParams.Dock = DockStyle.Fill;
                tlpParams.RowStyles.Add(new RowStyle(SizeType.Absolute, 30));
                tlpParams.Controls.Add(lblNoParams, 0, 1);
                tlpParams.SetColumnSpan(lblNoParams, 2);
            }

            gbAction.Controls.Add(tlpParams);
        }

        private void bCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Every control in the table is visited. Plain labels match none of the branches and are
        /// skipped, and LinkLabel is tested by its own type.
        /// </summary>
        private void UpdateInstance()
        {
            foreach (Control c in tlpParams.Controls)
            {
                string param = (string)c.Tag;
                if (c is TextBox)
                {
                    action.SetValue<string>(param, (c as TextBox).Text);
                }
                else if (c is LinkLabel)
                {
                    // The string is looked up by the text shown on the link, which is the
                    // qualified name set at build time or by the picker.
                    string name = (c as LinkLabel).Text;
                    RufiniString str = stringFile.Get(name);
                    action.SetValue<RufiniString>(param, str);
                }
                else if (c is ListBuilder)
                {
                    RufiniArray<int> idList = new RufiniArray<int>((c as ListBuilder).Selection);
                    action.SetValue<RufiniArray<int>>(param, idList);
                }
                else if (c is ComboBox)
                {
                    action.SetValue<RufiniOption>(param, new RufiniOption() { Option = (c as ComboBox).SelectedIndex });
                }
                else if (c is NumericUpDown)
                {
                    // Both int and float parameters use a NumericUpDown, so the parameter's
                    // declared type is looked up by name to pick the conversion.
                    ActionParam ap = action.Params.Find(x => x.Name == param);
                    if (ap.Type == typeof(int))
                    {
                        action.SetValue<int>(param, (int)(c as NumericUpDown).Value);
                    }
                    else if (ap.Type == typeof(float))
                    {
                        action.SetValue<float>(param, (float)((c as NumericUpDown).Value));
                    }
                }
                else if (c is CheckBox)
                {
                    action.SetValue<bool>(param, (c as CheckBox).Checked);
                }
                else if (c is PictureBox)
                {
                    action.SetValue<Color>(param, (c as PictureBox).BackColor);
                }
            }
        }

        private void bSave_Click(object sender, EventArgs e)
        {
            // Values are written into the action before the result is set to OK, so a caller that
            // reads Action after OK sees the edits.
            UpdateInstance();
            DialogResult = DialogResult.OK;
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.gbAction = new GroupBox();
            this.bSave = new Button();
            this.bCancel = new Button();
            this.SuspendLayout();
            // 
            // gbAction
            // 
            this.gbAction.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.gbAction.AutoSize = true;
            this.gbAction.Location = new Point(12, 12);
            this.gbAction.Name = "gbAction";
            this.gbAction.Size = new Size(360, 19);
            this.gbAction.TabIndex = 0;
            this.gbAction.TabStop = false;
            this.gbAction.Text = "Action";
            // 
            // bSave
            // 
            this.bSave.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.bSave.Location = new Point(297, 41);
            this.bSave.Name = "bSave";
            this.bSave.Size = new Size(75, 23);
            this.bSave.TabIndex = 1;
            this.bSave.Text = "OK";
            this.bSave.UseVisualStyleBackColor = true;
            this.bSave.Click += new EventHandler(this.bSave_Click);
            // 
            // bCancel
            // 
            this.bCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.bCancel.AutoSize = true;
            this.bCancel.Location = new Point(216, 41);
            this.bCancel.Name = "bCancel";
            this.bCancel.Size = new Size(75, 23);
            this.bCancel.TabIndex = 2;
            this.bCancel.Text = "Cancel";
            this.bCancel.UseVisualStyleBackColor = true;
            this.bCancel.Click += new EventHandler(this.bCancel_Click);
            // 
            // ActionDialog
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoSize = true;
            this.ClientSize = new Size(384, 76);
            this.Controls.Add(this.bSave);
            this.Controls.Add(this.bCancel);
            this.Controls.Add(this.gbAction);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ActionDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Edit Action";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
