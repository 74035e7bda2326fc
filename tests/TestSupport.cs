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
        public static readonly string Directory = Path.GetDirectoryName(typeof(TestSupport).Assembly.Location);
        public static readonly string ResourcePath = Path.Combine(Directory, "Resources.dat");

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

        /// <summary>
        /// Runs the action on the UI thread and rethrows what it throws. Every control is made
        /// here: under Mono the thread that makes the first control is the one that receives every
        /// BackgroundWorker completion (ComDialog's close), for the whole process.
        /// </summary>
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
                Assert.True(done.Wait(TimeSpan.FromSeconds(60)), "UI action timed out");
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
        /// Runs start (which opens modal windows) while a timer hands the newest modal window to
        /// each step in turn, once the window is of the step's kind and not the one the step
        /// before acted on (a window may still show while the next opens). A step runs from the message
        /// queue, not inside the tick (Mono fires no tick while one runs), so the windows it opens
        /// are answered by the next steps. Fails if a step is left.
        /// </summary>
        public static void WithDialogs(Action start, params Step[] steps)
        {
            int next = 0;
            bool queued = false;
            Form last = null;
            var unexpected = new List<string>();
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && f.Modal);
                if (!queued && next >= steps.Length && top != null && top != last && top.GetType().Name == "MessageBoxForm")
                {
                    // A message box no step expects: answer it so the test fails instead of hanging.
                    last = top;
                    unexpected.Add(MessageText(top));
                    top.DialogResult = DialogResult.OK;
                    return;
                }
                if (queued || next >= steps.Length || top == null || top == last || !steps[next].Applies(top)) return;
                Step step = steps[next++];
                queued = true;
                last = top;
                top.BeginInvoke(new Action(() => { queued = false; step.Act(top); }));
            };
            timer.Start();
            try { start(); }
            finally { timer.Stop(); timer.Dispose(); }
            Assert.True(next == steps.Length, (steps.Length - next) + " dialog step(s) not reached");
            Assert.Empty(unexpected);
        }

        /// <summary>What a user does in one window.</summary>
        public class Step
        {
            public Func<Form, bool> Applies;
            public Action<Form> Act;
        }

        /// <summary>A step for a window of type T.</summary>
        public static Step On<T>(Action<T> act) where T : Form
        {
            return new Step { Applies = form => form is T, Act = form => act((T)form) };
        }

        /// <summary>A step that answers a message box and records its text.</summary>
        public static Step Answer(DialogResult answer, List<string> texts = null)
        {
            return new Step
            {
                Applies = form => form.GetType().Name == "MessageBoxForm",
                Act = form =>
                {
                    if (texts != null) texts.Add(MessageText(form));
                    form.DialogResult = answer;
                }
            };
        }

        /// <summary>A step that clicks a button of a window of type T.</summary>
        public static Step Click<T>(string button) where T : Form
        {
            return On<T>(form => Find<Button>(form, button).PerformClick());
        }

        public static string MessageText(Form messageBox)
        {
            return (string)messageBox.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(messageBox);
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
            System.IO.Directory.CreateDirectory(Path);
            Environment.CurrentDirectory = Path;
        }

        public virtual void Dispose()
        {
            Environment.CurrentDirectory = previous;
            foreach (var file in System.IO.Directory.GetFiles(Path)) File.SetAttributes(file, FileAttributes.Normal);
            System.IO.Directory.Delete(Path, true);
        }
    }
}
