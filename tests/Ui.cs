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

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SierraVersionTool.Tests
{
    /// <summary>
    /// Runs test bodies on one UI thread with the main window shown as Program.Main shows it, and
    /// answers, in turn, the modal dialogs a body opens; a dialog nobody expected is closed and
    /// fails the test, so no test waits on one.
    /// </summary>
    static class Ui
    {
        private static readonly BlockingCollection<Action> work = new BlockingCollection<Action>();

        static Ui()
        {
            // Started from another folder than its own, as from a shortcut: QueryTokens and DOSBoxRun
            // still find Tools\DOSBoxECE\dosbox.exe in the program's folder.
            Environment.CurrentDirectory = Path.GetTempPath();
            // Every run starts from the default settings; Mono also drops a value assigned before
            // the settings were first loaded.
            Properties.Settings.Default.Reset();
            Thread thread = new Thread(() =>
            {
                foreach (Action action in work.GetConsumingEnumerable())
                {
                    action();
                }
            });
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        private static void Run(Action body)
        {
            ExceptionDispatchInfo error = null;
            using (ManualResetEventSlim done = new ManualResetEventSlim())
            {
                work.Add(() =>
                {
                    try
                    {
                        body();
                    }
                    catch (Exception e)
                    {
                        error = ExceptionDispatchInfo.Capture(e);
                    }
                    finally
                    {
                        done.Set();
                    }
                });
                done.Wait();
            }

            error?.Throw();
        }

        /// <summary>
        /// Shows MainFrm with folder as its command-line argument, runs body and closes every form.
        /// </summary>
        public static void WithMainFrm(string folder, Action<MainFrm> body, params Action<Form>[] answers)
        {
            Run(() =>
            {
                List<string> unexpected = new List<string>();
                Queue<Action<Form>> queue = new Queue<Action<Form>>(answers);
                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
                timer.Tick += (sender, e) =>
                {
                    foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible).ToList())
                    {
                        if (queue.Count > 0)
                        {
                            queue.Dequeue()(dialog);
                        }
                        else
                        {
                            unexpected.Add(dialog.Text + " " + Message(dialog));
                            dialog.Close();
                        }
                    }
                };
                timer.Start();
                try
                {
                    MainFrm.gamePath = folder;
                    MainFrm mainFrm = new MainFrm();
                    mainFrm.Show();
                    body(mainFrm);
                }
                finally
                {
                    timer.Stop();
                    foreach (Form form in Application.OpenForms.Cast<Form>().Reverse().ToList())
                    {
                        form.Close();
                        form.Dispose();
                    }
                }

                Assert.Empty(unexpected);
                Assert.Empty(queue);
            });
        }

        /// <summary>
        /// An answer for a file dialog: types path into its file name box and presses Open.
        /// </summary>
        public static Action<Form> PickFile(string path)
        {
            return dialog =>
            {
                object fileDialog = Get<object>(dialog, "owner");
                Get<ComboBox>(fileDialog, "fileNameComboBox").Text = path;
                Get<Button>(fileDialog, "openSaveButton").PerformClick();
            };
        }

        /// <summary>
        /// An answer for a message box or a dialog of the program: hands it to seen, then closes it.
        /// </summary>
        public static Action<Form> Read(Action<Form> seen)
        {
            return dialog =>
            {
                seen(dialog);
                dialog.Close();
            };
        }

        public static readonly Action<Form> Cancel = dialog => dialog.Close();

        /// <summary>
        /// An answer that presses the button of a dialog with that text.
        /// </summary>
        public static Action<Form> Press(string button)
        {
            return dialog => dialog.Controls.OfType<Button>().First(b => b.Text == button).PerformClick();
        }

        /// <summary>
        /// The text of a message box.
        /// </summary>
        public static string Message(Form messageBox)
        {
            FieldInfo text = messageBox.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
            return text == null ? string.Empty : (string)text.GetValue(messageBox);
        }

        public static T Get<T>(object target, string name)
        {
            return (T)Field(target.GetType(), name).GetValue(target);
        }

        public static object Call(object target, string name, params object[] args)
        {
            MethodInfo method = target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic);
            try
            {
                return method.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }

        /// <summary>
        /// Clicks a menu item, toolbar button or button of a form.
        /// </summary>
        public static void Click(Form form, string name)
        {
            object control = Get<object>(form, name);
            if (control is ToolStripItem)
            {
                ((ToolStripItem)control).PerformClick();
            }
            else
            {
                ((Button)control).PerformClick();
            }
        }

        public static string Text(Form form, string name)
        {
            return Get<Control>(form, name).Text;
        }

        private static FieldInfo Field(Type type, string name)
        {
            for (; type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (field != null)
                {
                    return field;
                }
            }

            throw new MissingFieldException(name);
        }
    }
}
