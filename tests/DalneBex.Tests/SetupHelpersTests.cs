/*
 * Tests the setup helpers that wait for Word to close: WordUtils' private Main, run with "close",
 * and the BeforeInstall step of torvaTix's installer. Both are reached by reflection, and the
 * inner exception is thrown again so the asserts see the helper's own exception.
 * Desktop.RunAnswering counts the message boxes shown and answers each one; Word is started as a
 * real process and always stopped in finally. RunClosingWordAtPrompt stops Word while a chosen box
 * is open, to check that the wait goes on once Word has closed.
 */
extern alias Setup;

using System;
using System.Configuration.Install;
using System.Diagnostics;
using System.Reflection;
using DalneBex.Tests.Helpers;
using Xunit;

namespace DalneBex.Tests
{
    /// <summary>
    /// The setup helpers: WordUtils "close" and torvaTix's BeforeInstall wait for Word to close.
    /// </summary>
    public class SetupHelpersTests
    {
        private static void RunWordUtils(string argument)
        {
            // Main is private and static in WordUtils.Program, so it is found by reflection and
            // called with the arguments as one string array.
            MethodInfo main = Assembly.Load("WordUtils").GetType("WordUtils.Program").GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static);
            try
            {
                main.Invoke(null, new object[] { new string[] { argument } });
            }
            catch (TargetInvocationException e)
            {
                // Invoke wraps whatever Main throws, so the inner exception is thrown again for
                // RunAnswering to report.
                throw e.InnerException;
            }
        }

        [Fact]
        public void WordUtilsCloseReturnsAtOnceWithoutWordAndFailsAfterFiveWarningsWhileWordRuns()
        {
            Exception thrown;
            // Without Word running, "close" returns at once and shows no message.
            Assert.Equal(0, Desktop.RunAnswering(() => RunWordUtils("close"), form => "buttonOK", out thrown));
            Assert.Null(thrown);

            Process winword = Desktop.StartWinword();
            try
            {
                // While Word keeps running, five warnings are shown and then the helper throws
                // "Terminate process".
                Assert.Equal(5, Desktop.RunAnswering(() => RunWordUtils("close"), form => "buttonOK", out thrown));
                Assert.Equal("Terminate process", thrown.Message);
            }
            finally
            {
                Desktop.Stop(winword);
            }
        }

        /// <summary>
        /// Raises BeforeInstall as Mono's installutil does, by calling OnBeforeInstall.
        /// </summary>
        private static void BeforeInstall()
        {
            Setup::torvaTix.Installer installer = new Setup::torvaTix.Installer();
            // The installer needs a Context before the event runs; it is given no log file and no
            // arguments.
            installer.Context = new InstallContext(null, new string[0]);
            // OnBeforeInstall is protected on the base Installer class, so it is reached by
            // reflection to raise BeforeInstall as the install would.
            MethodInfo onBeforeInstall = typeof(System.Configuration.Install.Installer).GetMethod("OnBeforeInstall", BindingFlags.NonPublic | BindingFlags.Instance);
            try
            {
                onBeforeInstall.Invoke(installer, new object[] { new System.Collections.Hashtable() });
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException;
            }
        }

        [Fact]
        public void TorvaTixBeforeInstallGoesOnWithoutWordAndCancelStopsTheInstallWhileWordRuns()
        {
            Exception thrown;
            Assert.Equal(0, Desktop.RunAnswering(BeforeInstall, form => "buttonCancel", out thrown));
            Assert.Null(thrown);

            Process winword = Desktop.StartWinword();
            try
            {
                // While Word runs, a single prompt is shown, and Cancel stops the install with an
                // InstallException whose message is "Cancel".
                Assert.Equal(1, Desktop.RunAnswering(BeforeInstall, form => "buttonCancel", out thrown));
                                Assert.IsType<InstallException>(thrown);
                Assert.Equal("Cancel", thrown.Message);
            }
            finally
            {
                Desktop.Stop(winword);
            }
        }

        /// <summary>
        /// Runs the wait while Word runs, answering each box with OK and closing Word while box
        /// number prompt is shown.
        /// </summary>
        private static int RunClosingWordAtPrompt(Action run, int prompt, out Exception thrown)
        {
            int prompts = 0;
            Process winword = Desktop.StartWinword();
            try
            {
                return Desktop.RunAnswering(run, form =>
                {
                    // Boxes are counted as they appear; Word is stopped while box number prompt is
                    // still open, so answering OK lets the wait find Word closed.
                    if (++prompts == prompt)
                    {
                        Desktop.Stop(winword);
                    }
                    return "buttonOK";
                }, out thrown);
            }
            finally
            {
                // If the prompt number was never reached, Word is still running and is stopped
                // here.
                if (!winword.HasExited)
                {
                    Desktop.Stop(winword);
                }
            }
        }

        [Fact]
        public void TorvaTixBeforeInstallGoesOnWhenWordIsClosedWhileTheFourthPromptIsShown()
        {
            Exception thrown;
            // Four prompts appear, and because Word is closed during the fourth, the install goes
            // on without an exception.
            Assert.Equal(4, RunClosingWordAtPrompt(BeforeInstall, 4, out thrown));
            Assert.Null(thrown);
        }

        [Fact]
        public void WordUtilsCloseGoesOnWhenWordIsClosedWhileTheFifthWarningIsShown()
        {
            Exception thrown;
            // Word is closed during the fifth warning, before "close" would give up, so no
            // "Terminate process" exception is thrown.
            Assert.Equal(5, RunClosingWordAtPrompt(() => RunWordUtils("close"), 5, out thrown));
            Assert.Null(thrown);
        }
    }
}
