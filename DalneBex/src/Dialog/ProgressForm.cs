/*
 * Runs a caller-supplied ProgressMethod while a small progress dialog is shown, in one of three
 * ways: inline with no dialog, on the UI thread once the modal dialog first activates
 * (DialogExecute), or on the caller's thread while the dialog runs modally on a thread of its own
 * (DialogExecuteThread). The threaded path uses the static fields as its shared state.
 * OnThreadStart creates the form, publishes its handle in CurrentHandle and signals windowCreated.
 * When the method returns, the caller waits for that signal and posts cmdTerminateThread, which
 * WndProc turns into DialogResult.OK. Escape, the Cancel button and closing with a Cancel result
 * all set the shared cancel flag, which the method polls through Cancel.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Threading;
using System.Runtime.ExceptionServices;

using DalneBex.Utilities;
using DalneBex.Dialog.CustomControls;

namespace DalneBex.Dialog
{
	public partial class ProgressForm : System.Windows.Forms.Form 
	{
        /// <summary>
        /// Message object for the commands posted to this dialog; WndProc matches incoming messages
        /// against it and reads the command from WParam.
        /// </summary>
        internal static CustomAPIMessage MsgProgressCommand = new CustomAPIMessage("WM_VC_PROGRESSCOMMAND");
        /// <summary>
        /// Not initially owned. OnThreadStart holds it for the dialog's whole lifetime, so a new
        /// DialogExecuteThread call blocks at its WaitOne until the previous dialog thread has
        /// disposed its form.
        /// </summary>
        internal static Mutex mutex = new Mutex(false);
        /// <summary>
        /// Window handle of the current dialog, or IntPtr.Zero when none is up; posted commands are
        /// addressed to it.
        /// </summary>
        internal static IntPtr CurrentHandle = IntPtr.Zero;
        /// <summary>
        /// Auto-reset: each Set releases one WaitOne, so every threaded run consumes exactly one
        /// signal.
        /// </summary>
        public static EventWaitHandle windowCreated = new EventWaitHandle(false, EventResetMode.AutoReset);
        private static Thread thread = null;
        /// <summary>
        /// Process-wide cancel flag shared by every dialog; each run resets it at its start.
        /// </summary>
        private static bool cancel = false;

        /// <summary>
        /// Sequential layout matching the Win32 RECT that GetWindowRect fills.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 4, CharSet = CharSet.Auto)]
        internal struct RECT
        {
            public int Left;
            public int Top;
            public int Right;
            public int Bottom;
        }

        [DllImport("User32", SetLastError = true)]
        internal static extern int GetWindowRect(IntPtr hWnd, out RECT lpRect);

        /// <summary>
        /// Creates the window without activating it and centres it over the current foreground
        /// window. Example: foreground Left 100, Right 900 and cp.Width 390 give X = 100 + (800 -
        /// 390) / 2 = 305. With no foreground window, the base position is kept.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                cp.ExStyle |= 0x08000000;//WS_EX_NOACTIVATE

                if (!DesignMode)
                {
                    //получить хэндл окна приложения (примерный)
                    IntPtr handle = WinAPI.GetForegroundWindow();
                    if (handle != IntPtr.Zero)
                    {
                        RECT windowRect;
                        GetWindowRect(handle, out windowRect);

                        cp.X = windowRect.Left + (windowRect.Right - windowRect.Left - cp.Width) / 2;
                        cp.Y = windowRect.Top + (windowRect.Bottom - windowRect.Top - cp.Height) / 2;
                    }
                }
                return cp;
            }            
        }

        /// <summary>
        /// Read-only view of the shared flag; the running method polls it to learn whether the user
        /// asked to stop.
        /// </summary>
        public static bool Cancel
        {
            get { return cancel; }
        }
        private ProgressMethod OnProgressMethod;
        private CustomAPIHook keyboardHook;
        private bool activated;
        public object dataObj;

        private class ThreadStartData
        {
            public ThreadStartData()
            {
            }
        }

        /// <summary>
        /// A null progressMethod leaves OnProgressMethod unset, so activation shows the dialog
        /// without running anything; the threaded path relies on this and closes the dialog by
        /// posted command instead.
        /// </summary>
        public ProgressForm(ProgressMethod progressMethod, object ADataObj, string AFormText)
        {
			InitializeComponent();

            ApplyDefaultSkinStyle();

            Text = AFormText;
            lblHint.Text = AddinModel.Instance.GetLocalizedText("ProgressForm.Title");

            activated = false;
            Activated += new EventHandler(this.OnProgressFormActivated);
 
            dataObj = ADataObj;
            if (progressMethod != null)
            {
                OnProgressMethod = progressMethod;
            }
            // Escape is caught through a keyboard hook rather than form key events, since a
            // non-activating window may never receive keyboard focus.
            keyboardHook = new CustomAPIHook(WinAPI.HookType.WH_KEYBOARD, WinAPI.GetForegroundWindow());
            keyboardHook.OnCallHook += OnCallKeyboardHook;            
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (keyboardHook != null)
                    keyboardHook.Dispose();
                if (components != null)
                    components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// For a WH_KEYBOARD hook, wParam carries the virtual-key code. The handler only raises the
        /// cancel flag and leaves handled as it is.
        /// </summary>
        private int OnCallKeyboardHook(IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            Keys keyCode = (Keys)wParam.ToInt32();           
            if (keyCode == Keys.Escape)
            {
                cancel = true;
            }
            return 0;
        }

        private void DefaultLookAndFeel_StyleChanged(object sender, EventArgs e)
        {
            ApplyDefaultSkinStyle();
        }

        private void ApplyDefaultSkinStyle()
        {
        }


        /// <summary>
        /// Without a dialog, the method runs inline and Abort means it set pValue.Cancel. With a
        /// dialog, the result comes from ShowDialog: OK once the method finishes on activation, or
        /// Cancel from the button or close box.
        /// </summary>
        public static DialogResult DialogExecute(ProgressMethod progressMethod, bool showProgressDialog, object ADataObj, string AFormText)
        {
            CurrentHandle = IntPtr.Zero;
            // A cancel of an earlier run must not stop this one, as in DialogExecuteThread.
            cancel = false;

            DialogResult dlgResult = DialogResult.OK;

            if (!showProgressDialog)
            {
                if (progressMethod != null)
                {
                    using (ProgressValueArgs pValue = new ProgressValueArgs(null))
                    {
                        pValue.DataObj = ADataObj;
                        progressMethod(pValue);
                        if (pValue.Cancel)
                            dlgResult = DialogResult.Abort;
                    }
                }
                return dlgResult;
            }
            else
            {
                ProgressForm dlgProgress = new ProgressForm(progressMethod, ADataObj, AFormText);
                dlgResult = dlgProgress.ShowDialog();
                dlgProgress.Dispose();
                return dlgResult;
            }
        }

        /// <summary>
        /// The method always runs on the calling thread. Creating the thread inside the mutex makes
        /// a call wait until any earlier dialog thread has finished. Returns Abort only when the
        /// method set pValue.Cancel; a user cancel is seen only through Cancel.
        /// </summary>
        public static DialogResult DialogExecuteThread(ProgressMethod progressMethod, bool showProgressDialog, object ADataObj)
        {
            CurrentHandle = IntPtr.Zero;

            DialogResult dlgResult = DialogResult.OK;
            mutex.WaitOne();
            thread = new Thread(OnThreadStart);
            thread.Priority = ThreadPriority.Normal;
            mutex.ReleaseMutex();
            cancel = false;
            if (!showProgressDialog)
            {
                if (progressMethod != null)
                {
                    using (ProgressValueArgs pValue = new ProgressValueArgs(null))
                    {
                        pValue.DataObj = ADataObj;
                        progressMethod(pValue);
                        if (pValue.Cancel)
                            dlgResult = DialogResult.Abort;
                    }
                }
            }
            else
            {
                // windowCreated is auto-reset; clearing it here makes a later wait observe only this
                // thread's window creation.
                windowCreated.Reset();
                thread.Start();

                try
                {
                    if (progressMethod != null)
                    {
                        using (ProgressValueArgs pValue = new ProgressValueArgs(null))
                        {
                            pValue.DataObj = ADataObj;
                            progressMethod(pValue);
                            if (pValue.Cancel)
                                dlgResult = DialogResult.Abort;
                        }
                    }
                }
                finally
                {
                    // Waits for the dialog's window, so the terminate reaches it also when the
                    // method ended or threw before the window was made.
                    windowCreated.WaitOne();
                    //закрыть форму
                    if (thread.IsAlive)
                    {
                        // Posted rather than sent, so the caller does not block on the dialog
                        // thread; WndProc answers by setting DialogResult.OK, which ends
                        // ShowDialog there.
                        ProgressForm.MsgProgressCommand.PostMessage(CurrentHandle, (IntPtr)ProgressCommand.cmdTerminateThread, IntPtr.Zero);
                    }
                }
            }

            // Cleared after the run so the next call starts from a fresh thread.
            thread = null;
            return dlgResult;
        }

        /// <summary>
        /// Same flow as the overload above, but also stores the given skin name in skinName first.
        /// </summary>
        public static DialogResult DialogExecuteThread(ProgressMethod progressMethod, bool showProgressDialog, object ADataObj, string ASkinName)
        {
            CurrentHandle = IntPtr.Zero;
            skinName = ASkinName;

            DialogResult dlgResult = DialogResult.OK;
            mutex.WaitOne();
            thread = new Thread(OnThreadStart);
            thread.Priority = ThreadPriority.Normal;
            mutex.ReleaseMutex();
            cancel = false;
            if (!showProgressDialog)
            {
                if (progressMethod != null)
                {
                    using (ProgressValueArgs pValue = new ProgressValueArgs(null))
                    {
                        pValue.DataObj = ADataObj;
                        progressMethod(pValue);
                        if (pValue.Cancel)
                            dlgResult = DialogResult.Abort;
                    }
                }
            }
            else
            {
                windowCreated.Reset();
                thread.Start();

                try
                {
                    if (progressMethod != null)
                    {
                        using (ProgressValueArgs pValue = new ProgressValueArgs(null))
                        {
                            pValue.DataObj = ADataObj;
                            progressMethod(pValue);
                            if (pValue.Cancel)
                                dlgResult = DialogResult.Abort;
                        }
                    }
                }
                finally
                {
                    // Waits for the dialog's window, so the terminate reaches it also when the
                    // method ended or threw before the window was made.
                    windowCreated.WaitOne();
                    //закрыть форму
                    if (thread.IsAlive)
                    {
                        ProgressForm.MsgProgressCommand.PostMessage(CurrentHandle, (IntPtr)ProgressCommand.cmdTerminateThread, IntPtr.Zero);
                    }
                }
            }

            thread = null;
            return dlgResult;
        }

        static string skinName = "Ixnenex_Blue1";
        /// <summary>
        /// Body of the dialog thread. It keeps the mutex from before the form is created until
        /// after it is disposed, which serialises threaded runs.
        /// </summary>
        private static void OnThreadStart(object data)
        {
            mutex.WaitOne();
            ProgressForm progressForm = new ProgressForm(null, null, AddinModel.Instance.GetLocalizedText("MessageBoxForm.Caption"));
            cancel = false;
            // Reading Handle creates the window on this thread, so CurrentHandle is valid before
            // windowCreated is set for anyone waiting on it.
            CurrentHandle = progressForm.Handle;
            windowCreated.Set();
            progressForm.TopMost = true;

            // WM_NCACTIVATE with wParam 1 makes the caption look active even though
            // WS_EX_NOACTIVATE keeps the window from taking activation.
            WinAPI.SendMessage(CurrentHandle, 0x86 /*WM_NCACTIVATE*/, (IntPtr)1, IntPtr.Zero);

            progressForm.ShowDialog();

            // Cleared once the dialog has ended, so later posts do not target a destroyed window.
            CurrentHandle = IntPtr.Zero;
            progressForm.Dispose();
            mutex.ReleaseMutex();
        }

        public void MainLookAndFeel_StyleChanged(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
                this.BeginInvoke(new System.EventHandler(MainLookAndFeel_StyleChanged), sender, e);
        }

        /// <summary>
        /// Raises or lowers Maximum before setting Value, because a ProgressBar throws when Value
        /// falls outside Minimum..Maximum. DoEvents lets the dialog repaint while a method on the
        /// UI thread is busy.
        /// </summary>
        internal void SetProgressValue(int pValue, int maxValue)
        {
            if (progressBar.Maximum != maxValue)
            {
                progressBar.Maximum = maxValue;
            }

            progressBar.Value = pValue;
            Application.DoEvents();
        }

        /// <summary>
        /// Runs the method once, on the first activation only. The activated flag stops a second
        /// run when activation recurs, for example during the DoEvents calls. Setting DialogResult
        /// afterwards closes the modal dialog with OK.
        /// </summary>
        private void OnProgressFormActivated(object sender, System.EventArgs e)
        {
            CurrentHandle = this.Handle;

            if ((OnProgressMethod != null) && (!activated))
            {
                activated = true;
                
                // Processes pending messages such as painting, so the dialog is drawn before the
                // method ties up the UI thread.
                Application.DoEvents();
                using (ProgressValueArgs pValue = new ProgressValueArgs(this))
                {
                    pValue.DataObj = dataObj;
                    OnProgressMethod(pValue);
                }

                DialogResult = DialogResult.OK;
            }
        }

		/// <summary>
		/// Sets the shared flag for a method that polls Cancel, then closes the modal dialog with
		/// Cancel.
		/// </summary>
		private void OnCancelButtonClick(object sender, System.EventArgs e)
		{
			cancel = true;
            DialogResult = DialogResult.Cancel;
		}

		private void OnFormKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == System.Windows.Forms.Keys.Escape)
			{
                cancel = true;
                DialogResult = DialogResult.Cancel;
			}
		}

		/// <summary>
		/// The base handler runs first; only the registered progress message is interpreted after
		/// it.
		/// </summary>
		protected override void WndProc(ref System.Windows.Forms.Message m)
		{
			base.WndProc(ref m);
			if (m.Msg == (int)ProgressForm.MsgProgressCommand)
			{
				switch ((ProgressCommand)(int)m.WParam)
				{
                    case ProgressCommand.cmdParamChanged:
                        {
                            // LParam points to an unmanaged ProgressValueParams block. This
                            // handler frees it with FreeHGlobal, so the sender must allocate it
                            // with AllocHGlobal and must not touch it after posting.
                            if (m.LParam != IntPtr.Zero)
                            {
                                ProgressValueParams ProgressValueInfo = (ProgressValueParams)Marshal.PtrToStructure(m.LParam, typeof(ProgressValueParams));

                                string text = ProgressValueInfo.Text;
                                // An empty text leaves the current hint in place.
                                if (text != string.Empty)
                                    lblHint.Text = text;

                                // MaxValue <= 0 hides the bar, which suits progress that cannot be
                                // counted.
                                if (ProgressValueInfo.MaxValue > 0)
                                {
                                    progressBar.Maximum = ProgressValueInfo.MaxValue;
                                    progressBar.Visible = true;
                                }
                                else
                                    progressBar.Visible = false;

                                // A position of 0 or less leaves the bar as it is. Larger values
                                // are clamped, so Maximum 50 with Position 70 shows 50.
                                if (ProgressValueInfo.Position > 0)
                                {
                                    if (ProgressValueInfo.Position > progressBar.Maximum)
                                        progressBar.Value = progressBar.Maximum;
                                    else
                                        progressBar.Value = ProgressValueInfo.Position;
                                }

                                Marshal.FreeHGlobal(m.LParam);
                            }
                        }
                        break;
                    case ProgressCommand.cmdTerminateThread:
                        DialogResult = DialogResult.OK;
                        break;
                    default: break;
				}
			}
		}

		private void OnProgressFormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			cancel = true;
		}

		/// <summary>
		/// A modal form closed by its close box ends with DialogResult.Cancel, so this raises the
		/// cancel flag for that case as well as for the button.
		/// </summary>
		private void ProgressForm_FormClosed(object sender, FormClosedEventArgs e)
		{		
			if (DialogResult == DialogResult.Cancel)
			{
				cancel = true;
                DialogResult = DialogResult.Cancel;
			}
		}

        /// <summary>
        /// Marshals to the form's UI thread via Invoke when called from elsewhere, then closes with
        /// OK and disposes the form.
        /// </summary>
        public void CloseDialog()
        {
            if (InvokeRequired)
            {
                Invoke(new Action(CloseDialog));
                return;
            }

            this.DialogResult = DialogResult.OK;
            Dispose();
        }

	}
}
