/*
 * Edits a list of scripts loaded from a script file under Resources, along with the string file
 * their actions refer to. On load, the script list and the name box are bound to one BindingList,
 * and LoadScripts swaps in the scripts read from disk and rebuilds both bindings. Picking a script
 * enables the right-hand panel and binds its actions. Every action edit goes through the selected
 * Script and ends in RefreshActions, which rebinds the action list. Menu items, buttons, mouse and
 * keys share handlers, and each edit sets madeChanges, which the save commands clear and closing
 * checks.
 */
using Mother4Util.Strings;
using Mother4Util.Strings.Dialogs;
using Rufini.Actions;
using Rufini.ScriptData;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Rufini
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Both the default path and Save a Copy use this name, so a copy goes into the chosen
        /// folder under the same file name.
        /// </summary>
        private static readonly string SCRIPT_FILENAME = "script.dat";
        /// <summary>
        /// A relative path, so it resolves against the process's current directory.
        /// </summary>
        private static readonly string SCRIPT_PATH = Path.Combine("Resources", SCRIPT_FILENAME);

        /// <summary>
        /// Reloaded before each script load, passed to the loader and to the dialogs, and saved
        /// together with the scripts.
        /// </summary>
        private StringFile stringFile;
        /// <summary>
        /// Set by Ctrl+C or Ctrl+X in the action list. Ctrl+V builds a new RufiniAction from it, so
        /// one copy can be pasted many times without sharing an object.
        /// </summary>
        private RufiniAction actionClipboard;

        /// <summary>
        /// LoadScripts replaces this instance, so any binding made against the old list must be
        /// rebuilt.
        /// </summary>
        private BindingList<Script> scripts;

        private bool madeChanges = false;
        /// <summary>
        /// Set only by keystrokes in the name box, so TextChanged writes back user typing and not
        /// text the binding puts there when the selection moves.
        /// </summary>
        private bool nameChanged = false;

        public MainForm()
        {
            InitializeComponent();
            // Empty objects give MainForm_Load something to bind to when no script file exists.
            this.scripts = new BindingList<Script>();
            this.stringFile = new StringFile();
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            Version version = Assembly.GetEntryAssembly().GetName().Version;
            this.Text = String.Format("Rufini v{0}.{1}.{2}", version.Major, version.Minor, version.Build);

            lbEntries.Select();
            lbEntries.DisplayMember = "Name";
            lbEntries.DataSource = scripts;
            // Binding to the list's Name makes the box follow whichever script is current.
            tbEntryName.DataBindings.Add(new Binding("Text", this.scripts, "Name"));
            LoadScripts();
        }

        private void MadeChanges()
        {
            madeChanges = true;
        }

        private void LoadScripts()
        {
            // A missing file leaves the current list and bindings as they are, including on
            // Reload.
            if (!File.Exists(SCRIPT_PATH))
            {
                return;
            }

            // Strings are reloaded first because the loader reads the scripts against this string
            // file.
            stringFile.Reload();
            var loadedScripts = ScriptLoader.Load(SCRIPT_PATH, stringFile);
            scripts = new BindingList<Script>(loadedScripts);
            lbEntries.DisplayMember = "Name";
            lbEntries.DataSource = scripts;
            // Clearing first matters because DataBindings.Add throws when a second binding targets
            // the same Text property.
            tbEntryName.DataBindings.Clear();
            tbEntryName.DataBindings.Add(new Binding("Text", this.scripts, "Name"));
        }

        private void tsmExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void tbSearch_Enter(object sender, EventArgs e)
        {
            tbSearch.Text = String.Empty;
        }

        private void tbSearch_Leave(object sender, EventArgs e)
        {
            if (tbSearch.Text == String.Empty)
            {
                tbSearch.Text = "Search...";
            }
        }

        /// <summary>
        /// Selects the first script, in list order, whose name starts with the typed text
        /// (case-sensitive); with no match the selection stays put. For example, "Scr" selects
        /// "Script 0" if it comes first.
        /// </summary>
        private void tbSearch_TextChanged(object sender, EventArgs e)
        {
            if (tbSearch.Text != String.Empty)
            {
                foreach (var item in lbEntries.Items)
                {
                    if (item is Script)
                    {
                        Script candidate = (Script)item;
                        if (candidate.Name.StartsWith(tbSearch.Text))
                        {
                            lbEntries.SelectedItem = item;
                            break;
                        }
                    }
                }
            }
        }

        private void tsmReload_Click(object sender, EventArgs e)
        {
            // No is the default button, so pressing Enter does not discard edits.
            DialogResult dr = MessageBox.Show(this, "Reloading will revert all changes since the last save. Are you sure you want to reload?", "Reload", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
            if (dr == DialogResult.Yes)
            {
                LoadScripts();
            }
        }

        private void tsmSave_Click(object sender, EventArgs e)
        {
            ScriptSaver.Save(scripts.ToList(), SCRIPT_PATH);
            stringFile.Save();
            madeChanges = false;
        }

        private void tsmNew_Click(object sender, EventArgs e)
        {
            // The number is the current count, so with three scripts the new one is "Script 3".
            Script newScript = new Script($"Script {this.scripts.Count}");

            scripts.Add(newScript);
            // Selecting it raises SelectedValueChanged, which enables the panel and shows its
            // empty action list.
            lbEntries.SelectedItem = newScript;

            MadeChanges();
        }

        private void tsmDelete_Click(object sender, EventArgs e)
        {
            // Both Delete items share the Delete key, so unless the script list has focus this
            // hands off to action deletion, which checks focus itself.
            if (lbEntries.Focused && lbEntries.SelectedValue != null)
            {
                Script currentScript = (Script)lbEntries.SelectedValue;
                String confirmationString = $"Are you sure you want to delete the script \"{currentScript.Name}\"?";
                DialogResult dr = MessageBox.Show(this, confirmationString, "Delete Script", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
                if (dr == DialogResult.Yes)
                {
                    scripts.Remove(currentScript);
                    MadeChanges();
                }
            }
            else
            {
                tsmDeleteAction_Click(sender, e);
            }
        }

        private void bAddAction_Click(object sender, EventArgs e)
        {
            tsmAddAction_Click(sender, e);
        }

        /// <summary>
        /// Only typed characters raise KeyPress; the Delete key is handled in
        /// textBox_PreviewKeyDown.
        /// </summary>
        private void tbEntryName_KeyPress(object sender, KeyPressEventArgs e)
        {
            nameChanged = true;
        }

        private void textBox_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Delete is also the shortcut of both Delete menu items; taken as input, it deletes
            // text in the name and search boxes instead.
            if (e.KeyCode == Keys.Delete)
            {
                e.IsInputKey = true;
                // Delete raises no KeyPress, so it marks a name edit here.
                if (sender == tbEntryName)
                {
                    nameChanged = true;
                }
            }
        }

        private void tbEntryName_TextChanged(object sender, EventArgs e)
        {
            // A negative index means no script is selected, so there is nothing to rename.
            if (nameChanged && lbEntries.SelectedIndex >= 0)
            {
                scripts[lbEntries.SelectedIndex].Name = tbEntryName.Text;
                // Resetting the data source makes the script list redraw with the new name.
                lbEntries.DataSource = null;
                lbEntries.DataSource = scripts;
                MadeChanges();
                // Cleared so the next change that comes from the binding is not written back as a
                // rename.
                nameChanged = false;
            }
        }

        private void lbEntries_SelectedValueChanged(object sender, EventArgs e)
        {
            // Null happens when the list is empty; the panel is only ever enabled here, never
            // disabled.
            if (lbEntries.SelectedValue != null)
            {
                scMain.Panel2.Enabled = true;
                Script selectedScript = (Script)lbEntries.SelectedValue;
                lbActions.DataSource = selectedScript.Actions;
                RefreshActions();
            }
        }

        private void tsmDeleteAction_Click(object sender, EventArgs e)
        {
            // The focus check keeps the shared Delete shortcut from removing an action while the
            // user works elsewhere. The button counts as well, since clicking it gives it focus.
            if (lbActions.Focused || bRemoveAction.Focused)
            {
                if (lbEntries.SelectedValue != null && lbActions.SelectedValue != null)
                {
                    Script currentScript = (Script)lbEntries.SelectedValue;
                    RufiniAction currentAction = (RufiniAction)lbActions.SelectedValue;

                    currentScript.RemoveAction(currentAction);

                    MadeChanges();
                    RefreshActions();
                }
            }
        }

        private void tsmMoveActionUp_Click(object sender, EventArgs e)
        {
            // Index 0 and -1 (no selection) are excluded. From index 2, actions 2 and 1 swap
            // places and the selection follows to 1.
            if (lbEntries.SelectedValue != null && lbActions.SelectedIndex > 0)
            {
                Script currentScript = (Script)lbEntries.SelectedValue;
                RufiniAction tempAction = currentScript.Actions[lbActions.SelectedIndex];
                currentScript.Actions[lbActions.SelectedIndex] = currentScript.Actions[lbActions.SelectedIndex - 1];
                currentScript.Actions[lbActions.SelectedIndex - 1] = tempAction;
                lbActions.SelectedIndex -= 1;
                MadeChanges();
                RefreshActions();
            }
        }

        private void tsmMoveActionDown_Click(object sender, EventArgs e)
        {
            // The last line cannot move down; with four actions, index 3 fails 3 < 3.
            if (lbEntries.SelectedValue != null && lbActions.SelectedIndex < lbActions.Items.Count - 1)
            {
                Script currentScript = (Script)lbEntries.SelectedValue;
                RufiniAction tempAction = currentScript.Actions[lbActions.SelectedIndex];
                currentScript.Actions[lbActions.SelectedIndex] = currentScript.Actions[lbActions.SelectedIndex + 1];
                currentScript.Actions[lbActions.SelectedIndex + 1] = tempAction;
                lbActions.SelectedIndex += 1;
                MadeChanges();
                RefreshActions();
            }
        }

        private void RefreshActions()
        {
            Script currentScript = (Script)lbEntries.SelectedValue;
            if (currentScript != null)
            {
                // Recomputed on every change, since adding, removing or reordering actions can
                // change how lines nest.
                currentScript.SetBlockLevels();
                lbActions.DataSource = null;
                // The action list raises no change events, so its position is brought up to date
                // first, or after removing the last line it points past the end.
                ((CurrencyManager)lbActions.BindingContext[currentScript.Actions]).Refresh();
                lbActions.DataSource = currentScript.Actions;
            }
        }

        private void AddAction(Script script, RufiniAction action)
        {
            // Inserts after the selected line: selected index 2 puts the action at 3, and with
            // nothing selected (-1) it goes to the top.
            script.InsertAction(lbActions.SelectedIndex + 1, action);
            MadeChanges();
            RefreshActions();
            // Set after the refresh so the new line is highlighted in the rebuilt list.
            lbActions.SelectedItem = action;
        }

        private void tsmAddAction_Click(object sender, EventArgs e)
        {
            // Added actions go into the selected script, so with none selected there is nowhere to
            // add them.
            if (lbEntries.SelectedValue == null)
            {
                return;
            }

            // The type dialog supplies a fresh action and the action dialog fills it in.
            // Cancelling either one leaves the script unchanged.
            ActionTypeDialog typeDialog = new ActionTypeDialog();
            DialogResult dr = typeDialog.ShowDialog(this);

            if (dr == DialogResult.OK)
            {
                RufiniAction newAction = typeDialog.Action;

                if (newAction != null)
                {
                    ActionDialog actionDialog = new ActionDialog(stringFile, newAction);
                    dr = actionDialog.ShowDialog(this);

                    if (dr == DialogResult.OK)
                    {
                        AddAction((Script)lbEntries.SelectedValue, newAction);
                    }
                }
            }
        }

        private void tsmEdit_Click(object sender, EventArgs e)
        {
            if (lbEntries.SelectedValue != null && lbActions.SelectedValue != null)
            {
                Script currentScript = (Script)lbEntries.SelectedValue;
                RufiniAction currentAction = (RufiniAction)lbActions.SelectedValue;

                ActionDialog actionDialog = new ActionDialog(stringFile, currentAction);
                // The dialog result is not checked, so the list is rebound and the form marked
                // changed whether or not the action was altered.
                actionDialog.ShowDialog(this);

                lbActions.DataSource = null;
                lbActions.DataSource = currentScript.Actions;
                MadeChanges();
            }
        }

        private void lbActions_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            tsmEdit_Click(sender, e);
        }

        private void bEditAction_Click(object sender, EventArgs e)
        {
            tsmEdit_Click(sender, e);
        }

        private void bRemoveAction_Click(object sender, EventArgs e)
        {
            tsmDeleteAction_Click(sender, e);
        }

        private void editStringsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            StringDialog stringDialog = new StringDialog(stringFile, false, default(RufiniString));
            stringDialog.ShowDialog(this);
            // The dialog reports whether anything changed, so simply viewing strings does not mark
            // the form dirty.
            if (stringDialog.ChangesMade)
            {
                MadeChanges();
            }
        }

        private void lbActions_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Shown 1-based; with nothing selected the index is -1 and the label reads "Line: 0".
            this.lSelectedIndex.Text = $"Line: {this.lbActions.SelectedIndex + 1}";
        }

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (madeChanges)
            {
                // Cancel is the default button. Yes saves and then lets the close go on, No closes
                // without saving, and Cancel stops the close.
                DialogResult dr = MessageBox.Show(this, "Do you want to save your changes?", "Save Changes", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button3);

                if (dr == DialogResult.Yes)
                {
                    tsmSave_Click(sender, e);
                }
                else if (dr == DialogResult.Cancel)
                {
                    e.Cancel = true;
                }
            }
        }

        private void lbActions_KeyDown(object sender, KeyEventArgs e)
        {
            // Every shortcut needs both a selected script and a selected action; paste inserts
            // below that action through AddAction.
            if (lbActions.Focused && e.Control)
            {
                if (lbEntries.SelectedValue != null && lbActions.SelectedValue != null)
                {
                    switch (e.KeyCode)
                    {
                        case Keys.C:
                            actionClipboard = (RufiniAction)lbActions.SelectedItem;
                            e.Handled = true;
                            break;
                        case Keys.X:
                            actionClipboard = (RufiniAction)lbActions.SelectedItem;
                            // Cut copies before deleting. The delete's focus check passes because
                            // this handler runs only while the action list has focus.
                            tsmDeleteAction_Click(sender, e);
                            e.Handled = true;
                            break;
                        case Keys.V:
                            RufiniAction newAction = new RufiniAction(actionClipboard);
                            AddAction((Script)lbEntries.SelectedValue, newAction);
                            e.Handled = true;
                            break;
                    }
                }
            }
        }

        private void tsmSaveAs_Click(object sender, EventArgs e)
        {
            DialogResult result = fbdSaveAs.ShowDialog(this);
            if (result == DialogResult.OK)
            {
                var outputFolder = fbdSaveAs.SelectedPath;
                var outputPath = Path.Combine(outputFolder, SCRIPT_FILENAME);
                ScriptSaver.Save(scripts.ToList(), outputPath);
                stringFile.Save(outputFolder);
                // The unsaved flag is cleared even though the file at the default path was not
                // written.
                madeChanges = false;
            }
        }

        private void lbActions_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Marking every character handled keeps typed letters from moving the list selection.
            e.Handled = true;
        }

        private void tsmFixStrings_Click(Object sender, EventArgs e)
        {
            DialogResult dr = MessageBox.Show(this, "This will turn strings that have periods in their names into folders and subfolders containing strings. This will alter the structure of the strings file.", "Fix Period Strings", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2);
            if (dr == DialogResult.OK)
            {
                // The unsaved-changes flag is not set here, so closing afterwards does not ask to
                // save the restructured strings.
                this.stringFile.FixPeriodNames();
                MessageBox.Show(this, "The strings have been fixed.", "Fix Period Strings", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
    }
}
