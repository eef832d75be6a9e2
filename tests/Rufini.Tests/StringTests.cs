/*
 * Checks the strings dialog, Fix Period Strings and the string picker in the action dialog, all
 * reached through MainForm's handlers, along with how StringFile handles a name it lacks. Dialogs
 * are filled in inside Answer steps. Saved results are read back through a new StringFile from
 * Resources/strings.dat in the test's working folder. The picker test nests two modal dialogs: the
 * action dialog, and the string dialog that its link opens.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Mother4Util.Strings;
using Rufini.Actions;
using Xunit;

namespace Rufini.Tests
{
    /// <summary>
    /// The strings dialog, Fix Period Strings and picking a string, through MainForm; and the
    /// rules of the string file they rest on.
    /// </summary>
    public class StringTests : FormTest
    {
        /// <summary>
        /// The fix test writes this file directly, before the form starts, so the form loads names
        /// that hold periods.
        /// </summary>
        private static readonly string STRINGS_PATH = Path.Combine("Resources", "strings.dat");

        private static void SetString(Form dialog, string name, string text)
        {
            Get<TextBox>(dialog, "tbName").Text = name;
            Get<TextBox>(dialog, "tbText").Text = text;
            // Set adds a string under the typed name, or replaces the text of one already there.
            Click(dialog, "Set");
        }

        [Fact]
        public void EditStrings_AddEditDelete_MarksChangesAndSaveWritesThem()
        {
            MainForm form = Open();

            Answer(() => Call(form, "editStringsToolStripMenuItem_Click", form, EventArgs.Empty), dialog =>
            {
                SetString(dialog, "menu.title", "Start");
                SetString(dialog, "menu.quit", "Quit");
                // Delete removes menu.quit, the string just set, so menu.title alone is left.
                Click(dialog, "Delete");
                // Setting a name that already exists overwrites its text.
                SetString(dialog, "menu.title", "Begin");
                Click(dialog, "OK");
            });
            // OK marks the form as changed, but nothing is written until Save.
            Assert.True(Get<bool>(form, "madeChanges"));
            Call(form, "tsmSave_Click", form, EventArgs.Empty);

            // A new StringFile reads the saved file from disk, so these checks see only what Save
            // wrote.
            StringFile saved = new StringFile();
            Assert.Equal("Begin", saved.Get("menu.title").Value);
            // Get still returns a string for a deleted name, with a null Value.
            Assert.Null(saved.Get("menu.quit").Value);
        }

        [Fact]
        public void FixPeriodStrings_NestsNamesAndMergesIntoExistingFolders()
        {
            // a.b lies at the top level although a folder named a exists, and y.z lies inside
            // folder x; both names hold periods that the fix turns into folders.
            File.WriteAllText(STRINGS_PATH, "<strings><folder name=\"a\"><string name=\"c\">C</string></folder>"
                + "<string name=\"a.b\">B</string><folder name=\"x\"><string name=\"y.z\">Z</string></folder></strings>");
            MainForm form = Open();
            StringFile stringFile = Get<StringFile>(form, "stringFile");

            // The fix shows two dialogs, and both are answered with OK.
            int asked = Answer(() => Call(form, "tsmFixStrings_Click", form, EventArgs.Empty), Press(DialogResult.OK), Press(DialogResult.OK));

            Assert.Equal(2, asked);
            Assert.Equal("B", stringFile.Get("a.b").Value);
            Assert.Equal("C", stringFile.Get("a.c").Value);
            Assert.Equal("Z", stringFile.Get("x.y.z").Value);
            // Only the folders a and x are left at the root; b is merged into the existing a
            // rather than put in a second folder of the same name.
            Assert.Equal(new[] { "a", "x" }, stringFile.Root.ChildNodes.Cast<System.Xml.XmlElement>().Select(x => x.GetAttribute("name")));
        }

        [Fact]
        public void Get_MissingString_KeepsNamesAndHasNoText()
        {
            RufiniString missing = new StringFile().Get("no.such");

            // Names splits the qualified name at its period even though nothing is stored under
            // it.
            Assert.Equal(new[] { "no", "such" }, missing.Names);
            Assert.Null(missing.Value);
        }

        [Fact]
        public void PickString_LinkShowsQualifiedNameAndActionKeepsString()
        {
            MainForm form = OpenWith("Show Text");
            Get<StringFile>(form, "stringFile").Set("greeting.hello", "Hello!");
            Actions(form).SelectedIndex = 0;
            RufiniAction action = Scripts(form)[0].Actions[0];
            // The step runs on the action dialog: it clicks the string link, which opens the
            // string dialog, then checks the link text and presses OK once that dialog is closed.
            Action<Form> pick = dialog => dialog.BeginInvoke((Action)(() =>
            {
                Call(All(dialog).OfType<LinkLabel>().Single(), "OnClick", EventArgs.Empty);
                Assert.Equal("greeting.hello", All(dialog).OfType<LinkLabel>().Single().Text);
                Click(dialog, "OK");
            }));

            Answer(() => Call(form, "tsmEdit_Click", form, EventArgs.Empty), pick, stringDialog =>
            {
                TreeView tree = Get<TreeView>(stringDialog, "tvStrings");
                // Nodes are keyed by qualified name, so Find with searchAllChildren set reaches
                // the nested node.
                tree.SelectedNode = tree.Nodes.Find("greeting.hello", true).Single();
                Click(stringDialog, "OK");
            });
            Assert.Equal("Hello!", action.GetValue<RufiniString>("text").Value);

            // Picking again opens on the string the action holds.
            string opened = null;
            Answer(() => Call(form, "tsmEdit_Click", form, EventArgs.Empty), pick, stringDialog =>
            {
                // With the null-conditional, a dialog with no selection gives null and fails the
                // check below rather than throwing inside the step.
                opened = Get<TreeView>(stringDialog, "tvStrings").SelectedNode?.Name;
                Click(stringDialog, "OK");
            });
            Assert.Equal("greeting.hello", opened);
            Assert.Equal("greeting.hello", action.GetValue<RufiniString>("text").QualifiedName);
        }
    }
}
