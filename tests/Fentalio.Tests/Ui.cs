/*
 * Gives the UI tests their shared setup. Each test starts and ends without the settings file, and
 * Dispose removes every tree the test made with Tree. Tests run one at a time because they all
 * share that one file. WithMainForm runs a body on its own STA thread with the main window shown.
 * WhenShown lets the test act on a dialog through a timer that fires while the dialog is open.
 * Errors from either path are rethrown on the test thread by WithMainForm.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Fentalio;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Fentalio.Tests {
    /// <summary>
    /// Base of the tests: each starts without gfd.xml and removes it and its temporary folders afterwards.
    /// </summary>
    public abstract class UiTest : IDisposable {
        /// <summary>
        /// The settings file sits beside the entry assembly's file.
        /// </summary>
        protected static readonly string SettingFile =
            Path.Combine(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location), "gfd.xml");
        readonly List<string> mTrees = new List<string>();
        Exception mDialogError;

        protected UiTest() {
            // File.Delete does nothing when the file is absent, so a first run also starts clean.
            File.Delete(SettingFile);
        }

        public void Dispose() {
            File.Delete(SettingFile);
            foreach (string tree in this.mTrees) {
                // A test may itself remove a tree, as deletion does, so only trees that still
                // exist are deleted.
                if (Directory.Exists(tree)) {
                    Directory.Delete(tree, true);
                }
            }
        }

        /// <summary>Makes a temporary tree; an entry ending in / is a folder, any other a file.</summary>
        protected string Tree(params string[] entries) {
            // The "N" format gives 32 hex digits with no hyphens, so every call makes a new root.
            string root = Path.Combine(Path.GetTempPath(), "stardust-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(root);
            this.mTrees.Add(root);
            foreach (string entry in entries) {
                string path = Path.Combine(root, entry);
                if (entry.EndsWith("/")) {
                    Directory.CreateDirectory(path);
                } else {
                    // Parent folders are created first; for "sub/deep/c.txt" that is sub/deep.
                    // Each file holds its own entry text, so no file is empty.
                    Directory.CreateDirectory(Path.GetDirectoryName(path));
                    File.WriteAllText(path, entry);
                }
            }
            return root;
        }

        protected static FolderListData Folder(string path, bool subfolder, bool nonfile) {
            return new FolderListData { path = path, subfolder = subfolder, nonfile = nonfile };
        }

        /// <summary>Writes gfd.xml through the program's own SettingCtrl.</summary>
        protected static void SaveSetting(FolderListData[] folders, params string[] patterns) {
            SettingCtrl setting = new SettingCtrl();
            setting.folderList.AddRange(folders);
            setting.fileList.AddRange(patterns.Select(p => new FileListData { FileName = p }));
            setting.Save();
        }

        protected static T Find<T>(Control parent, string name) where T : Control {
            // Searches all nested controls. Single throws if the name is missing or appears twice.
            return (T)parent.Controls.Find(name, true).Single();
        }

        protected static void Click(Control parent, string name) {
            // PerformClick acts only on a button that can be selected, that is, visible and
            // enabled, which is why WithMainForm shows the form before running the body.
            Find<Button>(parent, name).PerformClick();
        }

        /// <summary>Opens the main window on a UI thread of its own, as Program does, and runs body on it.</summary>
        protected void WithMainForm(Action<MainForm> body) {
            Exception error = null;
            Thread thread = new Thread(() => {
                MainForm form = new MainForm();
                try {
                    form.Show();
                    // Lets the messages queued by Show run before the body starts.
                    Application.DoEvents();
                    body(form);
                } catch (Exception e) {
                    error = e;
                } finally {
                    // The window is closed and disposed even when the body throws.
                    form.Close();
                    form.Dispose();
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            // An error from the body comes before one recorded by a WhenShown callback.
            error = error ?? this.mDialogError;
            if (error != null) {
                // Rethrows on the test thread and keeps the original stack trace.
                ExceptionDispatchInfo.Capture(error).Throw();
            }
        }

        /// <summary>Acts, from a timer, on the dialog of type T once it is shown; call it before the click that opens it.</summary>
        protected void WhenShown<T>(Action<T> act) where T : Form {
            // A Windows Forms timer ticks on the thread that created it, and only while that
            // thread processes messages, such as a dialog's message loop, so this must be called
            // from inside WithMainForm.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) => {
                // Only a visible form is taken, so the callback waits until the dialog is actually
                // shown.
                T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (form == null) {
                    return;
                }
                // Disposed before act runs, so the callback cannot fire a second time while act is
                // still running.
                timer.Dispose();
                try {
                    act(form);
                } catch (Exception error) {
                    this.mDialogError = error;
                    // Closing the dialog ends its message loop, so the click that opened it
                    // returns and WithMainForm can report the error.
                    form.Close();
                }
            };
            timer.Start();
        }
    }
}
