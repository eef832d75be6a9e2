// Part of the maker's utility library, written for the script editor from what it calls (see README).
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml;

namespace Mother4Util.Strings.Dialogs
{
    /// <summary>
    /// Shows the string file as a tree of folders and strings. Set gives the string named in the
    /// Name box the text in the Text box, making it when it is new; Delete removes it. Changes go
    /// straight into the string file. When picking, OK needs a string selected and gives it in
    /// SelectedString.
    /// </summary>
    public class StringDialog : Form
    {
        /// <summary>
        /// The caller's own string file: Set and Delete change it in place while the dialog is
        /// open, even if Cancel is pressed afterwards.
        /// </summary>
        private StringFile stringFile;
        /// <summary>
        /// True when the dialog is opened to choose a string; then Cancel is shown and OK starts
        /// disabled until a string node is selected.
        /// </summary>
        private bool pick;
        private TreeView tvStrings;
        private Label lName;
        private TextBox tbName;
        private Label lText;
        private TextBox tbText;
        private Button bSet;
        private Button bDelete;
        private Button bOK;
        private Button bCancel;

        /// <summary>
        /// Only ever set to true, after a Set or a Delete that removed something.
        /// </summary>
        public bool ChangesMade { get; private set; }
        public RufiniString SelectedString { get; private set; }

        /// <summary>
        /// When picking, the tree opens on current if it names a string.
        /// </summary>
        public StringDialog(StringFile stringFile, bool pick, RufiniString current)
        {
            InitializeComponent();
            this.stringFile = stringFile;
            this.pick = pick;
            this.bCancel.Visible = pick;
            this.bOK.Enabled = !pick;
            this.Text = pick ? "Select String" : "Edit Strings";
            // current.QualifiedName is null when current has no names, and then the tree opens
            // with nothing selected.
            PopulateTree(pick ? current.QualifiedName : null);
        }

        /// <summary>
        /// Each node is keyed by its qualified name and tagged with its element.
        /// </summary>
        private void PopulateTree(string selectName)
        {
            this.tvStrings.Nodes.Clear();
            AddNodes(this.tvStrings.Nodes, this.stringFile.Root, string.Empty);
            // Find searches all levels for a node whose key matches, and AddNodes keys each node
            // by its qualified name, so "a.b" finds b inside folder a; when a folder and a string
            // share a name, the first match is taken.
            TreeNode node = selectName == null ? null : this.tvStrings.Nodes.Find(selectName, true).FirstOrDefault();
            if (node != null)
            {
                this.tvStrings.SelectedNode = node;
            }
        }

        private void AddNodes(TreeNodeCollection nodes, XmlElement folder, string prefix)
        {
            foreach (XmlElement element in folder.ChildNodes.OfType<XmlElement>())
            {
                // The prefix holds the parents' names, each followed by a period, so child b of
                // folder a gets the key "a.b".
                string qualifiedName = prefix + element.GetAttribute("name");
                TreeNode node = nodes.Add(qualifiedName, element.GetAttribute("name"));
                node.Tag = element;
                AddNodes(node.Nodes, element, qualifiedName + ".");
            }
        }

        /// <summary>
        /// A selected folder puts its name and a period into the Name box, ready for a new string.
        /// </summary>
        private void tvStrings_AfterSelect(object sender, TreeViewEventArgs e)
        {
            XmlElement element = (XmlElement)e.Node.Tag;
            // Any element not named string is treated as a folder.
            bool isString = element.Name == "string";
            this.tbName.Text = isString ? e.Node.Name : e.Node.Name + ".";
            this.tbText.Text = isString ? element.InnerText : string.Empty;
            // When not picking, OK is always enabled and just closes the dialog.
            this.bOK.Enabled = !this.pick || isString;
        }

        private void bSet_Click(object sender, EventArgs e)
        {
            // Every part of the name must be there: "a..b" or "a." name no string.
            if (this.tbName.Text.Split('.').Any(x => x.Length == 0))
            {
                MessageBox.Show(this, "Enter a name such as folder.string.", "Set String", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            this.stringFile.Set(this.tbName.Text, this.tbText.Text);
            this.ChangesMade = true;
            // Rebuilding the tree selects the string just set, and AfterSelect then refills the
            // Name and Text boxes from the file.
            PopulateTree(this.tbName.Text);
        }

        private void bDelete_Click(object sender, EventArgs e)
        {
            // Remove gives false when no string of that name exists, and then neither the flag nor
            // the tree changes.
            if (this.stringFile.Remove(this.tbName.Text))
            {
                this.ChangesMade = true;
                PopulateTree(null);
            }
        }

        private void bOK_Click(object sender, EventArgs e)
        {
            if (this.pick)
            {
                // The node's key is its qualified name, which Get splits back into folder names
                // and the string name.
                this.SelectedString = this.stringFile.Get(this.tvStrings.SelectedNode.Name);
            }
            this.DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.tvStrings = new TreeView();
            this.lName = new Label();
            this.tbName = new TextBox();
            this.lText = new Label();
            this.tbText = new TextBox();
            this.bSet = new Button();
            this.bDelete = new Button();
            this.bOK = new Button();
            this.bCancel = new Button();
            this.SuspendLayout();
            // 
            // tvStrings
            // 
            this.tvStrings.HideSelection = false;
            this.tvStrings.Location = new Point(12, 12);
            this.tvStrings.Name = "tvStrings";
            this.tvStrings.Size = new Size(220, 300);
            this.tvStrings.TabIndex = 0;
            this.tvStrings.AfterSelect += new TreeViewEventHandler(this.tvStrings_AfterSelect);
            // 
            // lName
            // 
            this.lName.AutoSize = true;
            this.lName.Location = new Point(240, 12);
            this.lName.Name = "lName";
            this.lName.Text = "Name:";
            // 
            // tbName
            // 
            this.tbName.Location = new Point(240, 28);
            this.tbName.Name = "tbName";
            this.tbName.Size = new Size(228, 20);
            this.tbName.TabIndex = 1;
            // 
            // lText
            // 
            this.lText.AutoSize = true;
            this.lText.Location = new Point(240, 56);
            this.lText.Name = "lText";
            this.lText.Text = "Text:";
            // 
            // tbText
            // 
            this.tbText.Location = new Point(240, 72);
            this.tbText.Multiline = true;
            this.tbText.Name = "tbText";
            this.tbText.ScrollBars = ScrollBars.Vertical;
            this.tbText.Size = new Size(228, 180);
            this.tbText.TabIndex = 2;
            // 
            // bSet
            // 
            this.bSet.Location = new Point(240, 258);
            this.bSet.Name = "bSet";
            this.bSet.Size = new Size(75, 23);
            this.bSet.TabIndex = 3;
            this.bSet.Text = "Set";
            this.bSet.UseVisualStyleBackColor = true;
            this.bSet.Click += new EventHandler(this.bSet_Click);
            // 
            // bDelete
            // 
            this.bDelete.Location = new Point(321, 258);
            this.bDelete.Name = "bDelete";
            this.bDelete.Size = new Size(75, 23);
            this.bDelete.TabIndex = 4;
            this.bDelete.Text = "Delete";
            this.bDelete.UseVisualStyleBackColor = true;
            this.bDelete.Click += new EventHandler(this.bDelete_Click);
            // 
            // bOK
            // 
            this.bOK.Location = new Point(312, 325);
            this.bOK.Name = "bOK";
            this.bOK.Size = new Size(75, 23);
            this.bOK.TabIndex = 5;
            this.bOK.Text = "OK";
            this.bOK.UseVisualStyleBackColor = true;
            this.bOK.Click += new EventHandler(this.bOK_Click);
            // 
            // bCancel
            // 
            this.bCancel.DialogResult = DialogResult.Cancel;
            this.bCancel.Location = new Point(393, 325);
            this.bCancel.Name = "bCancel";
            this.bCancel.Size = new Size(75, 23);
            this.bCancel.TabIndex = 6;
            this.bCancel.Text = "Cancel";
            this.bCancel.UseVisualStyleBackColor = true;
            // 
            // StringDialog
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.bCancel;
            this.ClientSize = new Size(480, 360);
            this.Controls.Add(this.tvStrings);
            this.Controls.Add(this.lName);
            this.Controls.Add(this.tbName);
            this.Controls.Add(this.lText);
            this.Controls.Add(this.tbText);
            this.Controls.Add(this.bSet);
            this.Controls.Add(this.bDelete);
            this.Controls.Add(this.bOK);
            this.Controls.Add(this.bCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "StringDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
