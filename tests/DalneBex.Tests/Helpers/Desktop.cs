using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Office.Interop.Word.InMemory;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace DalneBex.Tests.Helpers
{
    /// <summary>
    /// What the tests need of the machine the programs run on: a running process named winword,
    /// a user who answers the modal boxes, and the shared build folder.
    /// </summary>
    static class Desktop
    {
        public static string BuildDirectory
        {
            get { return Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "build")); }
        }

        /// <summary>
        /// Starts a copy of sleep named winword, which Process.GetProcessesByName("winword") finds.
        /// </summary>
        public static Process StartWinword()
        {
            string dir = Path.Combine(Path.GetTempPath(), "dalnebex-winword");
            Directory.CreateDirectory(dir);
            string exe = Path.Combine(dir, "winword");
            if (!File.Exists(exe))
            {
                File.Copy("/bin/sleep", exe);
                Process.Start("chmod", "+x \"" + exe + "\"").WaitForExit();
            }
            Process process = Process.Start(new ProcessStartInfo(exe, "600") { UseShellExecute = false });
            while (Process.GetProcessesByName("winword").Length == 0)
            {
                Thread.Sleep(20);
            }
            return process;
        }

        public static void Stop(Process process)
        {
            process.Kill();
            process.WaitForExit();
        }

        /// <summary>
        /// Runs action on an STA thread and answers each modal box it opens by clicking the button
        /// named by answer; returns the number of boxes answered and what action threw.
        /// </summary>
        public static int RunAnswering(Action action, Func<Form, string> answer, out Exception thrown)
        {
            int answered = 0;
            Exception error = null;
            EventHandler onIdle = (s, e) =>
            {
                foreach (Form form in Application.OpenForms)
                {
                    if (form.Modal && form.Visible && form.Tag == null)
                    {
                        form.Tag = "answered";
                        answered++;
                        try
                        {
                            ((Button)Find(form, answer(form))).PerformClick();
                        }
                        catch (Exception failure)
                        {
                            // A box the answer can't handle is closed, and the test fails with the reason.
                            error = error ?? failure;
                            form.Close();
                        }
                        break;
                    }
                }
            };
            Thread thread = new Thread(() =>
            {
                Application.Idle += onIdle;
                try
                {
                    action();
                }
                catch (Exception e)
                {
                    error = error ?? e;
                }
                finally
                {
                    Application.Idle -= onIdle;
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            if (!thread.Join(TimeSpan.FromMinutes(2)))
            {
                // Mono raises Idle on every thread: the boxes of the tests that follow are not this one's.
                Application.Idle -= onIdle;
                throw new TimeoutException("a modal box was left unanswered");
            }
            thrown = error;
            return answered;
        }

        /// <summary>
        /// Raises the clicks or Word events named in word as WordHost does, answering each dialog
        /// the add-in opens; returns the number answered, and fails the test on what the jobs threw.
        /// </summary>
        public static int RunWordHost(WordApplication word, Func<Form, string> answer, params string[] names)
        {
            Exception thrown;
            int answered = RunAnswering(() =>
            {
                MonoForms.PostToThisThread();
                WordHost.Program.Run(word, names);
            }, answer, out thrown);
            Xunit.Assert.Null(thrown);
            return answered;
        }

        public static Control Find(Form form, string name)
        {
            return form.Controls.Find(name, true)[0];
        }

        /// <summary>
        /// For an answer that waits on the box it answers (e.g. for a validation to come back):
        /// lets the box's thread handle its messages until condition holds.
        /// </summary>
        public static void WaitFor(Func<bool> condition)
        {
            DateTime end = DateTime.Now.AddSeconds(30);
            while (!condition())
            {
                if (DateTime.Now > end)
                {
                    throw new TimeoutException("the box never got there");
                }
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        /// <summary>
        /// Runs a program of the build folder under Mono in the given folder and returns its exit code.
        /// </summary>
        public static int RunProgram(string directory, string program, string arguments)
        {
            ProcessStartInfo info = new ProcessStartInfo("mono", "\"" + Path.Combine(directory, program) + "\" " + arguments)
            {
                UseShellExecute = false,
                WorkingDirectory = directory
            };
            using (Process process = Process.Start(info))
            {
                if (!process.WaitForExit(60000))
                {
                    process.Kill();
                    throw new TimeoutException(program + " " + arguments);
                }
                return process.ExitCode;
            }
        }
    }
}
