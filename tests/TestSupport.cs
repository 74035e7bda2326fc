using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using ZENRIRIO;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SWL90_UT4.Tests
{
    /// <summary>
    /// Loads Resources.dat as Program.Main does, runs every window on one UI thread, finds
    /// controls by their designer names and answers modal dialogs the way a user would.
    /// </summary>
    internal static class TestSupport
    {
        public static readonly string ResourcePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Resources.dat");

        private static readonly BlockingCollection<Action> UiQueue = StartUiThread();

        private static BlockingCollection<Action> StartUiThread()
        {
            var queue = new BlockingCollection<Action>();
            var thread = new Thread(() => { foreach (var action in queue.GetConsumingEnumerable()) action(); });
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            return queue;
        }

        public static void LoadResources()
        {
            Assert.True(ResourcesDat.Instance.Initialize(ResourcePath));
        }

        /// <summary>Runs the action on the UI thread and rethrows what it throws.</summary>
        public static void OnUi(Action action)
        {
            ExceptionDispatchInfo error = null;
            using (var done = new ManualResetEventSlim())
            {
                UiQueue.Add(() =>
                {
                    try { action(); }
                    catch (Exception e) { error = ExceptionDispatchInfo.Capture(e); }
                    finally { done.Set(); }
                });
                Assert.True(done.Wait(TimeSpan.FromMinutes(2)), "UI action timed out");
            }
            if (error != null) error.Throw();
        }

        public static T Find<T>(Control root, string name) where T : Control
        {
            return (T)root.Controls.Find(name, true).Single();
        }

        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
        }

        /// <summary>
        /// Runs start (which opens modal windows) while a timer hands the newest open window to
        /// each step in turn; a step returns true when it is done. Fails if a step is left.
        /// </summary>
        public static void WithDialogs(Action start, params Func<Form, bool>[] steps)
        {
            var pending = new Queue<Func<Form, bool>>(steps);
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                if (pending.Count == 0) { timer.Stop(); return; }
                Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && f.Modal);
                if (top == null) return;
                timer.Stop();
                try { if (pending.Peek()(top)) pending.Dequeue(); }
                finally { if (pending.Count > 0) timer.Start(); }
            };
            timer.Start();
            try { start(); }
            finally { timer.Stop(); timer.Dispose(); }
            Assert.True(pending.Count == 0, pending.Count + " dialog step(s) not reached");
        }

        /// <summary>A step that answers a message box and records its text.</summary>
        public static Func<Form, bool> Answer(DialogResult answer, List<string> texts = null)
        {
            return form =>
            {
                if (texts != null) texts.Add(MessageText(form));
                form.DialogResult = answer;
                return true;
            };
        }

        public static string MessageText(Form messageBox)
        {
            var field = messageBox.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
            return field == null ? null : (string)field.GetValue(messageBox);
        }

        /// <summary>A step that clicks a button of the window, once.</summary>
        public static Func<Form, bool> Click(string button)
        {
            return form => { Find<Button>(form, button).PerformClick(); return true; };
        }
    }

    /// <summary>
    /// A fresh current directory for the test (the wizard writes WizardTemp.csv there).
    /// </summary>
    public class WorkDirectory : IDisposable
    {
        private readonly string previous = Environment.CurrentDirectory;
        public readonly string Path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "swl90-" + Guid.NewGuid().ToString("N"));

        public WorkDirectory()
        {
            TestSupport.LoadResources();
            Directory.CreateDirectory(Path);
            Environment.CurrentDirectory = Path;
        }

        public virtual void Dispose()
        {
            Environment.CurrentDirectory = previous;
            foreach (var file in Directory.GetFiles(Path)) File.SetAttributes(file, FileAttributes.Normal);
            Directory.Delete(Path, true);
        }
    }
}
