/*
 * Keeps a read-only rich text box scrolled to its last line as text arrives, except while the user
 * drags the vertical scroll bar thumb. WndProc watches vertical scroll messages to record the
 * thumb position and whether a drag is under way. The TextChanged handler reads that shared state
 * to either jump to the bottom or put the thumb back where the user left it.
 */
namespace Seltano.ToolLib.Controls
{
    using System;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    public class AutoScrollTextBox : RichTextBox
    {
        // Messages used to control ScrollBar.
        private const int WM_VSCROLL = 277;
        private const int SB_THUMBPOSITION = 4;
        private const int SB_THUMBTRACK = 5;
        private const int SB_BOTTOM = 7;
        private const int SB_ENDSCROLL = 8;

        /// <summary>
        /// Set by a thumb-track message and cleared by an end-scroll message; while true, new text
        /// does not jump to the bottom.
        /// </summary>
        protected bool _bScrolling;

        /// <summary>
        /// Thumb position taken from the high word of the last track or position message.
        /// </summary>
        protected int _iLastScrollPosition;

        [DllImport("user32.dll")]
        private static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, int lParam);

        public AutoScrollTextBox()
        {
            this._bScrolling = false;

            // Clearing this style stops the box from taking focus.
            this.SetStyle(ControlStyles.Selectable, false);
            this.TextChanged += new EventHandler(this.AutoScrollTextBox_TextChanged);
        }

        private void AutoScrollTextBox_TextChanged(object sender, EventArgs e)
        {
            if (!this._bScrolling)
            {
                SendMessage(this.Handle, WM_VSCROLL, SB_BOTTOM, 0);
                return;
            }

            // Restores the recorded position, e.g. position 120 gives wParam (120 << 16) | 4 =
            // 7864324.
            SendMessage(this.Handle, WM_VSCROLL, MakeWParam(SB_THUMBPOSITION, this._iLastScrollPosition), 0);
        }

        protected override void WndProc(ref Message m)
        {
            int nSBWord;

            int msg = m.Msg;
            if (msg == WM_VSCROLL)
            {
                IntPtr wParam = m.WParam;
                nSBWord = LowWord(wParam.ToInt32());
                if (nSBWord == SB_THUMBTRACK)
                {
                    this._iLastScrollPosition = HiWord(m.WParam.ToInt32());
                    this._bScrolling = true;
                }
                else if (nSBWord == SB_THUMBPOSITION)
                {
                    this._iLastScrollPosition = HiWord(m.WParam.ToInt32());
                }
                else if (nSBWord == SB_ENDSCROLL)
                {
                    this._bScrolling = false;
                }
            }
            // Every message still reaches the base control, so the scrolling itself happens as
            // usual.
            base.WndProc(ref m);
        }

        private static int LowWord(int aiWord)
        {
            return aiWord & 65535;
        }

        private static int HiWord(int aiWord)
        {
            return aiWord >> 16;
        }

        private static int MakeWParam(int aiLoWord, int aiHighWord)
        {
            return (aiHighWord << 16) | (aiLoWord & 65535);
        }
    }
}
