using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Rufini.Actions;
using Rufini.ScriptData;
using Rufini.Utility;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Rufini.Tests
{
    /// <summary>
    /// Runs each test in a new working folder holding Resources/actions.xml, as the program is
    /// started beside it, and drives the forms through their own handlers.
    /// </summary>
    public abstract class FormTest : IDisposable
    {
        private readonly string oldFolder = Environment.CurrentDirectory;
        protected readonly string Folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        protected FormTest()
        {
            Directory.CreateDirectory(Path.Combine(Folder, "Resources"));
            File.Copy(Path.Combine(Path.GetDirectoryName(typeof(FormTest).Assembly.Location), "Resources", "actions.xml"), Path.Combine(Folder, "Resources", "actions.xml"));
            Environment.CurrentDirectory = Folder;
        }

        public void Dispose()
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                form.Dispose();
            }
            Environment.CurrentDirectory = oldFolder;
            Directory.Delete(Folder, true);
        }

        protected static MainForm Open()
        {
            MainForm form = new MainForm();
            form.Show();
            Application.DoEvents();
            return form;
        }

        protected static BindingList<Script> Scripts(MainForm form)
        {
            return Get<BindingList<Script>>(form, "scripts");
        }

        protected static RufiniAction Definition(string name)
        {
            return ActionFactory.GetDefaultActions().Find(x => x.Name == name);
        }

        /// <summary>
        /// A script selected in a new window, holding the named actions in order.
        /// </summary>
        protected static MainForm OpenWith(params string[] actions)
        {
            MainForm form = Open();
            Call(form, "tsmNew_Click", form, EventArgs.Empty);
            foreach (string name in actions)
            {
                Call(form, "AddAction", Scripts(form)[0], Definition(name));
            }
            return form;
        }

        protected static ListBox Actions(MainForm form)
        {
            ListBox lbActions = Get<ListBox>(form, "lbActions");
            lbActions.Focus();
            return lbActions;
        }

        protected static object Call(object target, string method, params object[] args)
        {
            return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(target, args);
        }

        protected static T Get<T>(object target, string field)
        {
            return (T)target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);
        }

        /// <summary>
        /// Runs open and hands each modal dialog it shows, once the dialog is up, to the next
        /// step, which acts on it as a user would. Returns how many steps ran; throws what a
        /// step threw, or for a dialog that had no step left.
        /// </summary>
        protected static int Answer(Action open, params Action<Form>[] steps)
        {
            int next = 0;
            Form last = null;
            Exception failure = null;
            Timer timer = new Timer() { Interval = 50 };
            timer.Tick += (sender, e) =>
            {
                Form modal = Application.OpenForms.Cast<Form>().LastOrDefault(x => x.Modal && x.Visible);
                if (modal != null && modal != last)
                {
                    last = modal;
                    // Lets the dialog finish loading before the step looks at it.
                    Application.DoEvents();
                    try
                    {
                        steps[next++](modal);
                    }
                    catch (Exception ex)
                    {
                        // A failed step, or a dialog with no step, is cancelled so the test ends.
                        failure = failure ?? ex;
                        modal.DialogResult = DialogResult.Cancel;
                    }
                }
            };
            timer.Start();
            open();
            timer.Stop();
            if (failure != null)
            {
                throw failure;
            }
            return next;
        }

        protected static Action<Form> Press(DialogResult answer)
        {
            return dialog => dialog.DialogResult = answer;
        }

        /// <summary>
        /// Clicks the button, among all of the control's descendants, that shows text.
        /// </summary>
        protected static void Click(Control parent, string text)
        {
            All(parent).OfType<Button>().First(x => x.Text == text).PerformClick();
        }

        protected static IEnumerable<Control> All(Control parent)
        {
            return parent.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(All(x)));
        }
    }
}
