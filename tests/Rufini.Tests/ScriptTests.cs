/*
 * Drives MainForm, ActionTypeDialog and ActionDialog through their handlers to check how scripts
 * are created, named, searched and deleted. It also checks how actions are added, edited, moved,
 * copied, indented and removed. Most tests start from OpenWith, call private handlers by name,
 * read private fields through FormTest's reflection helpers, and answer modal dialogs with Answer.
 * A few work on Script or ActionDialog directly, without a main window. ActionWithEveryType builds
 * an action holding one param of each of the eight types from actions.xml, and the edit and
 * clamping tests share it.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Mother4Util.Strings;
using Rufini.Actions;
using Rufini.Actions.ParamTypes;
using Rufini.Controls;
using Rufini.ScriptData;
using Rufini.Utility;
using Xunit;

namespace Rufini.Tests
{
    /// <summary>
    /// Scripts and their actions, through MainForm and its dialogs.
    /// </summary>
    public class ScriptTests : FormTest
    {
        [Fact]
        public void Start_WithoutScriptFile_ShowsVersionTitleAndNoScripts()
        {
            MainForm form = Open();

            // The version is read at run time from the entry assembly, so the check holds for
            // whatever version is built; only major, minor and build appear in the title.
            Version version = Assembly.GetEntryAssembly().GetName().Version;
            Assert.Equal($"Rufini v{version.Major}.{version.Minor}.{version.Build}", form.Text);
            // The new working folder has no script file, so the form is expected to start with an
            // empty list rather than fail.
            Assert.Empty(Get<ListBox>(form, "lbEntries").Items);
        }

        [Fact]
        public void New_AddsScriptNamedByCountAndSelectsIt()
        {
            MainForm form = Open();
            // Scripts are named by the count that exists at the time, so two News give Script 0
            // and Script 1.
            Call(form, "tsmNew_Click", form, EventArgs.Empty);
            Call(form, "tsmNew_Click", form, EventArgs.Empty);

            Assert.Equal(new[] { "Script 0", "Script 1" }, Scripts(form).Select(x => x.Name));
            // The newest script is the one selected.
            Assert.Same(Scripts(form)[1], Get<ListBox>(form, "lbEntries").SelectedItem);
            // Panel2 is enabled once a script is selected.
            Assert.True(Get<SplitContainer>(form, "scMain").Panel2.Enabled);
        }

        [Fact]
        public void TypingName_RenamesSelectedScriptInList()
        {
            // With no names, OpenWith gives one empty script that is selected.
            MainForm form = OpenWith();
            TextBox tbEntryName = Get<TextBox>(form, "tbEntryName");

            // A keypress comes first, as it would from a keyboard, and then the text is set in one
            // step.
            Call(form, "tbEntryName_KeyPress", tbEntryName, new KeyPressEventArgs('I'));
            tbEntryName.Text = "Intro";

            Assert.Equal("Intro", Scripts(form)[0].Name);
            // GetItemText checks that the list's displayed text is updated, not only the Script
            // object.
            Assert.Equal("Intro", Get<ListBox>(form, "lbEntries").GetItemText(Get<ListBox>(form, "lbEntries").Items[0]));
        }

        [Theory]
        [InlineData(DialogResult.Yes, 0)]
        [InlineData(DialogResult.No, 1)]
        public void Delete_RemovesScriptOnlyWhenConfirmed(DialogResult answer, int left)
        {
            MainForm form = OpenWith();
            // The Delete handler acts on whichever list has focus;
            // DeleteKeyInActionList_RemovesSelectedAction shows the action list's case.
            Get<ListBox>(form, "lbEntries").Focus();

            // The confirmation prompt gets the theory's answer: Yes removes the script and No
            // keeps it.
            int asked = Answer(() => Call(form, "tsmDelete_Click", form, EventArgs.Empty), Press(answer));

            Assert.Equal(1, asked);
            Assert.Equal(left, Scripts(form).Count);
        }

        [Fact]
        public void Search_SelectsFirstScriptStartingWithTextCaseSensitively()
        {
            MainForm form = Open();
            foreach (string name in new[] { "alpha", "Beta", "Bravo", "beta" })
            {
                Call(form, "tsmNew_Click", form, EventArgs.Empty);
                // The names are set directly on each new script, leaving it selected as New left
                // it.
                Scripts(form).Last().Name = name;
            }
            TextBox tbSearch = Get<TextBox>(form, "tbSearch");
            ListBox lbEntries = Get<ListBox>(form, "lbEntries");

            // B matches both Beta and Bravo, and the first in list order is chosen; alpha and the
            // lowercase beta do not start with a capital B.
            tbSearch.Text = "B";
            Assert.Equal("Beta", ((Script)lbEntries.SelectedItem).Name);
            // be matches only the lowercase beta, which shows that matching is case-sensitive and
            // checks only the start of the name.
            tbSearch.Text = "be";
            Assert.Equal("beta", ((Script)lbEntries.SelectedItem).Name);
        }

        /// <summary>
        /// OK inserts Wait right after the selected If, and Cancel leaves the script as it was.
        /// </summary>
        [Theory]
        [InlineData("OK", new[] { "If", "Wait", "End If" })]
        [InlineData("Cancel", new[] { "If", "End If" })]
        public void AddAction_PickedInTypeDialog_IsInsertedAfterSelectionOnOk(string button, string[] expected)
        {
            MainForm form = OpenWith("If", "End If");
            Actions(form).SelectedIndex = 0;

            // Two dialogs appear in turn: the type picker, and then the action dialog for the type
            // that was picked.
            int steps = Answer(() => Call(form, "tsmAddAction_Click", form, EventArgs.Empty),
                typeDialog =>
                {
                    TabControl tabs = All(typeDialog).OfType<TabControl>().Single();
                    // The tabs are expected to be the actions' categories in alphabetical order,
                    // and Wait lies on the second tab, Other.
                    Assert.Equal(new[] { "Flags", "Other", "Party", "Screen", "Text" }, tabs.TabPages.Cast<TabPage>().Select(x => x.Text));
                    // The tab is switched first because Click searches only the descendants of the
                    // page it is given.
                    tabs.SelectedIndex = 1;
                    // Clicking the action's button is expected to close the type picker and open
                    // the action dialog, which goes to the second step.
                    Click(tabs.SelectedTab, "Wait");
                },
                actionDialog => Click(actionDialog, button));

            // Both dialogs must have appeared, so the theory's button was pressed in the action
            // dialog and not in the type picker.
            Assert.Equal(2, steps);
            Assert.Equal(expected, Scripts(form)[0].Actions.Select(x => x.Name));
        }

        /// <summary>
        /// One parameter of every type, taken from the actions in actions.xml with their tags.
        /// </summary>
        internal static RufiniAction ActionWithEveryType()
        {
            // Grouping by Type and keeping the first param of each group keeps each param's tag,
            // so ranges, options and items are the ones the file gives.
            var parameters = ActionFactory.GetDefaultActions().SelectMany(x => x.Params).GroupBy(x => x.Type).Select(x => x.First()).ToList();
            // Eight matches the entries in PARAM_TYPES; a smaller count means actions.xml no
            // longer uses every type.
            Assert.Equal(8, parameters.Count);
            // The category is null, as ActionFactory gives to an action that has no category
            // attribute.
            return new RufiniAction("Every Type", "Holds one parameter of every type.", null, parameters);
        }

        [Fact]
        public void EditAction_OkWritesEveryControlBackAndRedrawsLine_CancelWritesNothing()
        {
            MainForm form = Open();
            Call(form, "tsmNew_Click", form, EventArgs.Empty);
            RufiniAction action = ActionWithEveryType();
            Call(form, "AddAction", Scripts(form)[0], action);
            ListBox lbActions = Actions(form);
            // Each input control carries its param's name in Tag, and that is how the test finds
            // it.
            Func<Control, string, Control> input = (dialog, name) => All(dialog).Single(x => (x.Tag as string) == name);

            // The swatch's colour dialog is modal too, so the edit dialog is filled in once the
            // step has returned.
            Answer(() => Call(form, "tsmEdit_Click", form, EventArgs.Empty), dialog => dialog.BeginInvoke((Action)(() =>
            {
                // OnClick is protected, so it is reached through Call; it returns only after the
                // colour step has closed its dialog, and the lines below then run.
                Call(input(dialog, "color"), "OnClick", EventArgs.Empty);
                input(dialog, "speaker").Text = "Ann";
                ((ComboBox)input(dialog, "position")).SelectedIndex = 2;
                // The member list's combo box picks an item, and Add appends it to the array being
                // built.
                ListBuilder members = (ListBuilder)input(dialog, "members");
                // Index 1 is a position in the combo box; the assertion below expects the stored
                // value to be 2.
                All(members).OfType<ComboBox>().Single().SelectedIndex = 1;
                Click(members, "Add");
                ((NumericUpDown)input(dialog, "duration")).Value = 2.5m;
                ((NumericUpDown)input(dialog, "flag")).Value = 7;
                ((CheckBox)input(dialog, "value")).Checked = true;
                // OK is expected to write every control back to the action.
                Click(dialog, "OK");
            })), colorDialog =>
            {
                // The colour dialog's fields are set one channel at a time before OK.
                Get<NumericUpDown>(colorDialog, "nudAlpha").Value = 128;
                Get<NumericUpDown>(colorDialog, "nudRed").Value = 10;
                Get<NumericUpDown>(colorDialog, "nudGreen").Value = 20;
                Get<NumericUpDown>(colorDialog, "nudBlue").Value = 30;
                Click(colorDialog, "OK");
            });
            // A second edit changes the speaker and then cancels, and the assertions show that Ann
            // is kept.
            Answer(() => Call(form, "tsmEdit_Click", form, EventArgs.Empty), dialog =>
            {
                input(dialog, "speaker").Text = "Ben";
                Click(dialog, "Cancel");
            });

            Assert.Equal("Ann", action.GetValue<string>("speaker"));
            Assert.Equal(2, action.GetValue<RufiniOption>("position").Option);
            Assert.Equal(new[] { 2 }, action.GetValue<RufiniArray<int>>("members").Array);
            Assert.Equal(Color.FromArgb(128, 10, 20, 30).ToArgb(), action.GetValue<Color>("color").ToArgb());
            // 2.5 is set as a decimal on the NumericUpDown and comes back as a float.
            Assert.Equal(2.5f, action.GetValue<float>("duration"));
            Assert.Equal(7, action.GetValue<int>("flag"));
            Assert.True(action.GetValue<bool>("value"));
            // The list line is expected to be rebuilt after OK, showing each param as name: value.
            string line = lbActions.GetItemText(lbActions.Items[0]);
            Assert.Contains("speaker: Ann", line);
            Assert.Contains("position: Bottom", line);
            // The channels 128, 10, 20 and 30 are 80, 0A, 14 and 1E in hex, so the colour is shown
            // as its ARGB hex.
            Assert.Contains("color: 800A141E", line);
        }

        [Fact]
        public void EditDialog_ClampsStoredNumbersToTagRange()
        {
            RufiniAction action = ActionWithEveryType();
            // Both values lie outside their tag ranges: the flag is above its maximum and the
            // duration below its minimum.
            action.SetValue("flag", 5000);
            action.SetValue("duration", -3f);

            // The dialog is built but not shown, because only the values its controls start with
            // are checked.
            ActionDialog dialog = new ActionDialog(new StringFile(), action);
            Func<string, decimal> value = name => ((NumericUpDown)All(dialog).Single(x => (x.Tag as string) == name)).Value;

            // 5000 is cut down to the maximum, 1023, and -3 is raised to the minimum, 0.
            Assert.Equal(1023, value("flag"));
            Assert.Equal(0, value("duration"));
        }

        [Fact]
        public void DeleteKeyInActionList_RemovesSelectedAction()
        {
            MainForm form = OpenWith("If", "Wait", "End If");
            // Actions focuses the action list, so the Delete handler acts on actions.
            Actions(form).SelectedIndex = 1;

            // Delete is also the script Delete's shortcut, which is the one that gets the key.
            Call(form, "tsmDelete_Click", form, EventArgs.Empty);

            Assert.Equal(new[] { "If", "End If" }, Scripts(form)[0].Actions.Select(x => x.Name));
            // There is still one script, so the handler acted on the action list and not on the
            // scripts.
            Assert.Single(Scripts(form));

            // Removing the last line leaves the list's old position past its end.
            Actions(form).SelectedIndex = 1;
            // Index 1 is now the last line, End If.
            Call(form, "tsmDelete_Click", form, EventArgs.Empty);

            Assert.Equal(new[] { "If" }, Scripts(form)[0].Actions.Select(x => x.Name));
        }

        [Fact]
        public void DeleteKeyInNameOrSearchBox_IsLeftToTheText()
        {
            MainForm form = OpenWith("Wait");
            foreach (TextBox box in new[] { Get<TextBox>(form, "tbEntryName"), Get<TextBox>(form, "tbSearch") })
            {
                box.Focus();
                const int WM_KEYDOWN = 0x100;
                // A raw WM_KEYDOWN for Delete is run through the box's preprocessing, as the
                // message loop does before menu shortcuts get the key.
                Message key = Message.Create(box.Handle, WM_KEYDOWN, (IntPtr)Keys.Delete, IntPtr.Zero);

                // MessageNeeded means the box keeps the key for editing its text instead of
                // passing it on to the menu shortcut.
                Assert.Equal(PreProcessControlState.MessageNeeded, box.PreProcessControlMessage(ref key));
            }

            // Delete raises no KeyPress, yet the text it leaves in the name box renames the script.
            Get<TextBox>(form, "tbEntryName").Text = "cript 0";
            // The name changes with the text alone, without a KeyPress.
            Assert.Equal("cript 0", Scripts(form)[0].Name);
        }

        [Fact]
        public void AddAction_WithNoScriptSelected_OpensNoDialog()
        {
            MainForm form = Open();

            // With no script selected, no dialog is shown, so Answer ran no steps.
            Assert.Equal(0, Answer(() => Call(form, "tsmAddAction_Click", form, EventArgs.Empty)));
        }

        [Fact]
        public void MoveUpAndDown_SwapWithNeighbourAndSelectionFollows()
        {
            MainForm form = OpenWith("If", "Wait", "End If");
            ListBox lbActions = Actions(form);
            lbActions.SelectedIndex = 1;

            // Wait at index 1 swaps with If above it, and the selection moves up with it.
            Call(form, "tsmMoveActionUp_Click", form, EventArgs.Empty);
            Assert.Equal(new[] { "Wait", "If", "End If" }, Scripts(form)[0].Actions.Select(x => x.Name));
            Assert.Equal(0, lbActions.SelectedIndex);

            Call(form, "tsmMoveActionDown_Click", form, EventArgs.Empty);
            // The first move down puts Wait back at index 1, and the second takes it past End If
            // to the end.
            Call(form, "tsmMoveActionDown_Click", form, EventArgs.Empty);
            Assert.Equal(new[] { "If", "End If", "Wait" }, Scripts(form)[0].Actions.Select(x => x.Name));
            Assert.Equal(2, lbActions.SelectedIndex);
        }

        [Fact]
        public void CopyCutPaste_PastesNewCopiesAfterSelection()
        {
            MainForm form = OpenWith("If", "Wait", "End If");
            ListBox lbActions = Actions(form);
            Script script = Scripts(form)[0];
            // The handler gets Ctrl together with the letter, as the list's own KeyDown would.
            Action<Keys> key = k => Call(form, "lbActions_KeyDown", lbActions, new KeyEventArgs(Keys.Control | k));
            RufiniAction wait = script.Actions[1];

            lbActions.SelectedIndex = 1;
            // Cut removes Wait, leaving If and End If, and keeps it to paste.
            key(Keys.X);
            lbActions.SelectedIndex = 1;
            // The paste goes after End If, the line selected at index 1.
            key(Keys.V);
            // Copy takes the line just pasted, so a paste is expected to leave the new line
            // selected.
            key(Keys.C);
            key(Keys.V);

            Assert.Equal(new[] { "If", "End If", "Wait", "Wait" }, script.Actions.Select(x => x.Name));
            // Neither pasted line is the instance that was cut; each paste adds a new copy.
            Assert.DoesNotContain(wait, script.Actions);
            // Two pastes of the same copy give two distinct objects.
            Assert.NotSame(script.Actions[2], script.Actions[3]);
        }

        [Fact]
        public void ActionList_IndentsIfBlocksAndShowsSelectedLine()
        {
            MainForm form = OpenWith("If", "Wait", "Else", "Wait", "End If", "Wait");
            ListBox lbActions = Actions(form);

            lbActions.SelectedIndex = 3;

            string[] lines = lbActions.Items.Cast<object>().Select(x => lbActions.GetItemText(x)).ToArray();
            // Lines between If and Else, and between Else and End If, are indented by four spaces;
            // If, Else, End If and anything after the block stay at the outer level.
            Assert.Equal(new[] { "If", "    Wait", "Else", "    Wait", "End If", "Wait" }, lines);
            // The label counts from 1, so index 3 is shown as Line: 4.
            Assert.Equal("Line: 4", Get<Label>(form, "lSelectedIndex").Text);
        }

        [Fact]
        public void SetBlockLevels_NestsIfsAndNeverGoesBelowZero()
        {
            Script script = new Script("Nested");
            foreach (string name in new[] { "If", "If", "Wait", "Else", "Wait", "End If", "End If", "End If", "Wait" })
            {
                script.Actions.Add(Definition(name));
            }

            script.SetBlockLevels();

            // Traced in order: If 0, If 1, Wait 2, Else 1, Wait 2, End If 1, End If 0; the third
            // End If has no If left to close and stays at 0, as does the Wait after it.
            Assert.Equal(new[] { 0, 1, 2, 1, 2, 1, 0, 0, 0 }, script.Actions.Select(x => x.BlockLevel));
        }

        /// <summary>
        /// null leaves no file at all; the other string stops in the middle of an element, so the
        /// XML cannot be parsed.
        /// </summary>
        [Theory]
        [InlineData(null)]
        [InlineData("<actions><action name=\"Broken\">")]
        public void TypeDialog_ReportsMissingOrMalformedActionsFileAndOpensEmpty(string content)
        {
            string path = Path.Combine("Resources", "actions.xml");
            File.Delete(path);
            if (content != null)
            {
                File.WriteAllText(path, content);
            }
            // The dialog is created only after the file has been deleted or broken, so the loading
            // it does cannot see the good copy.
            ActionTypeDialog dialog = new ActionTypeDialog();
            string title = null;

            // Showing the dialog is expected to raise one message, whose title is saved and which
            // is closed with OK.
            Answer(() => dialog.Show(), message => { title = message.Text; message.DialogResult = DialogResult.OK; });

            Assert.Equal("Error", title);
            // After the error the dialog still opens, with no tabs.
            Assert.Empty(All(dialog).OfType<TabControl>().Single().TabPages);
        }
    }
}
