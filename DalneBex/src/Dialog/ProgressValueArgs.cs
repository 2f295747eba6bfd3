/*
 * Holds the progress of a long operation (position, maximum and hint text) and passes each change
 * on to a progress form. When the object is built with an owner form, the setters and update
 * methods call that form directly. Without an owner, SendParam copies the values into an unmanaged
 * ProgressValueParams block and posts it to the window in ProgressForm.CurrentHandle as a
 * cmdParamChanged command. Cancel only reads ProgressForm's static flag.
 */
namespace DalneBex.Dialog
{
    using System;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    [ComVisible(false)]
    public class ProgressValueArgs : EventArgs, IDisposable
    {
        public object DataObj;

        public int position;

        public int maxValue;

        private ProgressForm owner = null;

        private string text = string.Empty;

        /// <summary>
        /// With an owner, every update goes straight to the form instead of through a posted
        /// message.
        /// </summary>
        internal ProgressValueArgs(ProgressForm AOwner)
        {
            owner = AOwner;
        }

        /// <summary>
        /// Leaves owner null, so every update goes through SendParam.
        /// </summary>
        public ProgressValueArgs()
        {
        }
        /// <summary>
        /// MaxValue
        /// </summary>
        public int MaxValue
        {
            get { return maxValue; }
            set
            {
                maxValue = value;
                // A new maximum restarts the count, so the bar shows an empty range, for example 0
                // of 100.
                position = 0;

                if (owner != null)
                {
                    owner.SetProgressValue(position, maxValue);
                }
                else
                {
                    SendParam();
                }
            }
        }

        /// <summary>
        /// Text
        /// </summary>
        public string Text
        {
            get { return text; }
            set
            {
                text = value;
                if (owner != null)
                {
                    // The owner path writes the hint label directly.
                    owner.lblHint.Text = text;
                }
                else
                {
                    SendParam();
                }
            }
        }
        /// <summary>
        /// SendParam
        /// </summary>
        private void SendParam()
        {
            // Without a form window, nothing is sent, but the values stay stored here.
            if (ProgressForm.CurrentHandle != IntPtr.Zero)
            {
                ProgressValueParams param = new ProgressValueParams();
                param.Position = position;
                param.MaxValue = maxValue;
                param.Text = text;

                // The block is allocated per call and is not freed in this method; the posted
                // message carries the pointer onward.
                IntPtr pParams = Marshal.AllocHGlobal(Marshal.SizeOf(param));
                // fDeleteOld is false because the block is freshly allocated and holds no earlier
                // structure.
                Marshal.StructureToPtr(param, pParams, false);
                ProgressForm.MsgProgressCommand.PostMessage(
                    ProgressForm.CurrentHandle,
                    (IntPtr)ProgressCommand.cmdParamChanged,
                    pParams);
            }
        }
        /// <summary>
        /// Cancel
        /// </summary>
        public bool Cancel
        {
            get { return ProgressForm.Cancel; }
        }
        /// <summary>
        /// UpdatePosition
        /// </summary>
        public void UpdatePosition()
        {
            if (owner != null)
            {
                owner.SetProgressValue(position, maxValue);
            }
            else
            {
                SendParam();
            }

            // The increment comes after reporting, so right after MaxValue is set the first call
            // shows 0 and the next call shows 1.
            position++;
        }
        /// <summary>
        /// UpdatePosition
        /// </summary>
        /// <param name="aPosition"></param>
        public void UpdatePosition(int aPosition)
        {
            position = aPosition;

            // Only values above the maximum are clamped, so 150 with a maximum of 100 shows 100.
            if (aPosition > maxValue)
            {
                position = maxValue;
            }
            if (owner != null)
            {
                owner.SetProgressValue(position, maxValue);
            }
            else
            {
                SendParam();
            }
        }
        #region IDisposable Members
        /// <summary>
        /// Dispose
        /// </summary>
        void IDisposable.Dispose()
        {
            // do nothing
        }
        #endregion
    }
}
