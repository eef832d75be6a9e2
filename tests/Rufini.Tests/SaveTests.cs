/*
 * Checks that MainForm writes its scripts and strings to Resources, or to a folder the user picks,
 * and reads them back when it starts again, reloads or closes. Each test builds a window with
 * OpenWithEveryValue and drives the menu handlers through FormTest's reflection helpers. Any modal
 * prompt is answered with Answer and Press. Because FormTest gives every test a new working
 * folder, Resources/script.dat exists only if that test saved into it.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Mother4Util.Strings;
using Rufini.Actions;
using Rufini.Actions.ParamTypes;
using Xunit;

namespace Rufini.Tests
{
    /// <summary>
    /// Saving, saving a copy, reloading and closing, through MainForm.
    /// </summary>
    public class SaveTests : FormTest
    {
        /// <summary>
        /// The path is relative to the working folder that FormTest sets up, so the Close and Save
        /// a Copy tests can tell from its existence whether anything was saved there.
        /// </summary>
        private static readonly string SCRIPT_PATH = Path.Combine("Resources", "script.dat");

        /// <summary>
        /// A script "Intro" whose actions hold a value of every parameter type.
        /// </summary>
        private static MainForm OpenWithEveryValue()
        {
            // Between them, the values set below cover all eight types in ActionFactory's
            // PARAM_TYPES, so a round trip checks every kind of stored value.
            MainForm form = OpenWith("Show Text", "Set Party", "Fade Screen", "Set Flag");
            Scripts(form)[0].Name = "Intro";
            // The string is put into the form's own string file, so saving writes it to
            // strings.dat, and the action holds a RufiniString that the reload test checks by both
            // name and text.
            StringFile stringFile = Get<StringFile>(form, "stringFile");
            stringFile.Set("greeting.hello", "Hello!");
            var actions = Scripts(form)[0].Actions;
            actions[0].SetValue("text", stringFile.Get("greeting.hello"));
            // An ampersand and angle brackets check that markup characters come back exactly as
            // set after a save and load.
            actions[0].SetValue("speaker", "Ann & <Ben>");
            // Option 2 is the third name in the position param's option list, which the reload
            // test reads from the tag as Top, Middle, Bottom.
            actions[0].SetValue("position", new RufiniOption() { Option = 2 });
            actions[1].SetValue("members", new RufiniArray<int>(new[] { 3, 1 }));
            // An alpha below 255 checks that transparency is kept as well as the three colour
            // channels.
            actions[2].SetValue("color", Color.FromArgb(128, 200, 0, 0));
            // 0.1 has no exact binary form, so the reload test's exact comparison shows that the
            // float comes back without drift.
            actions[2].SetValue("duration", 0.1f);
            // 1023 is the top of the flag's range, as EditDialog_ClampsStoredNumbersToTagRange
            // shows.
            actions[3].SetValue("flag", 1023);
            actions[3].SetValue("value", true);
            return form;
        }

        [Fact]
        public void Save_ThenStartAgain_ShowsSameScriptsActionsAndValues()
        {
            MainForm saved = OpenWithEveryValue();
            // A second, empty script after Intro checks that a script with no actions is saved
            // too, and that the order of scripts is kept.
            Call(saved, "tsmNew_Click", saved, EventArgs.Empty);
            Call(saved, "tsmSave_Click", saved, EventArgs.Empty);

            // A new form holds no state from the first one, so everything it shows has to come
            // from the files in Resources.
            MainForm loaded = Open();

            Assert.Equal(new[] { "Intro", "Script 1" }, Scripts(loaded).Select(x => x.Name));
            var actions = Scripts(loaded)[0].Actions;
            Assert.Equal(new[] { "Show Text", "Set Party", "Fade Screen", "Set Flag" }, actions.Select(x => x.Name));
            // The loaded param still carries its option names, so a reloaded RufiniOption can be
            // shown by its label.
            Assert.Equal(new[] { "Top", "Middle", "Bottom" }, actions[0].Params.Single(x => x.Name == "position").Tag);
            RufiniString text = actions[0].GetValue<RufiniString>("text");
            Assert.Equal("greeting.hello", text.QualifiedName);
            Assert.Equal("Hello!", text.Value);
            Assert.Equal("Ann & <Ben>", actions[0].GetValue<string>("speaker"));
            Assert.Equal(2, actions[0].GetValue<RufiniOption>("position").Option);
            Assert.Equal(new[] { 3, 1 }, actions[1].GetValue<RufiniArray<int>>("members").Array);
            // The colours are compared by ToArgb because Color equality also compares names, so
            // two colours with the same channels could still differ.
            Assert.Equal(Color.FromArgb(128, 200, 0, 0).ToArgb(), actions[2].GetValue<Color>("color").ToArgb());
            Assert.Equal(0.1f, actions[2].GetValue<float>("duration"));
            Assert.Equal(1023, actions[3].GetValue<int>("flag"));
            Assert.True(actions[3].GetValue<bool>("value"));
        }

        [Fact]
        public void SaveACopy_WritesBothFilesIntoChosenFolderAndClearsChanges()
        {
            MainForm form = OpenWithEveryValue();
            // The copy folder is created inside the test's own folder, so Dispose deletes it along
            // with everything else.
            string copy = Directory.CreateDirectory(Path.Combine(Folder, "copy")).FullName;
            // The folder dialog opens on this path, so answering it with OK picks the copy folder.
            Get<FolderBrowserDialog>(form, "fbdSaveAs").SelectedPath = copy;

            // Answer closes the folder dialog with OK as soon as it is shown, and the handler
            // returns only once the dialog is closed.
            Answer(() => Call(form, "tsmSaveAs_Click", form, EventArgs.Empty), Press(DialogResult.OK));

            Assert.Contains("Intro", File.ReadAllText(Path.Combine(copy, "script.dat")));
            Assert.Contains("Hello!", File.ReadAllText(Path.Combine(copy, "strings.dat")));
            // A copy goes only to the chosen folder; nothing is written to Resources.
            Assert.False(File.Exists(SCRIPT_PATH));
            // Saving a copy clears madeChanges, as Save does.
            Assert.False(Get<bool>(form, "madeChanges"));
        }

        [Fact]
        public void Reload_AfterYes_RevertsToSavedScripts()
        {
            MainForm form = OpenWithEveryValue();
            Call(form, "tsmSave_Click", form, EventArgs.Empty);
            // Adding a script after saving leaves unsaved work that the reload is expected to
            // throw away.
            Call(form, "tsmNew_Click", form, EventArgs.Empty);

            // Reload asks before it discards changes, and Yes reads the saved file back.
            Answer(() => Call(form, "tsmReload_Click", form, EventArgs.Empty), Press(DialogResult.Yes));

            // The script added after saving is gone, and only the saved Intro is left.
            Assert.Equal(new[] { "Intro" }, Scripts(form).Select(x => x.Name));
            Assert.Equal(4, Scripts(form)[0].Actions.Count);
        }

        /// <summary>
        /// Yes saves and closes, No closes without saving, and Cancel keeps the window open with
        /// nothing saved.
        /// </summary>
        [Theory]
        [InlineData(DialogResult.Yes, true, true)]
        [InlineData(DialogResult.No, false, true)]
        [InlineData(DialogResult.Cancel, false, false)]
        public void Close_WithChanges_AsksToSaveAndStaysOnCancel(DialogResult answer, bool saved, bool closed)
        {
            MainForm form = OpenWithEveryValue();

            // form.Close raises the prompt to save, and asked counts the dialogs that were shown,
            // which must be exactly one.
            int asked = Answer(() => form.Close(), Press(answer));

            Assert.Equal(1, asked);
            Assert.Equal(saved, File.Exists(SCRIPT_PATH));
            // A closed form is no longer visible, so Visible tells whether the close went through.
            Assert.Equal(closed, !form.Visible);
        }
    }
}
