// Stand-in for the .NET Compact Framework's Microsoft.WindowsCE.Forms assembly, which exists only on
// Windows CE. It holds just the members that the library uses; no window is created and no message
// is ever delivered.
using System;

namespace Microsoft.WindowsCE.Forms
{
    /// <summary>
    /// A window message.
    /// </summary>
    public struct Message
    {
        public int Msg;
    }

    /// <summary>
    /// A window that only receives messages. Here it has no handle.
    /// </summary>
    public class MessageWindow : IDisposable
    {
        public MessageWindow()
        {
        }

        public IntPtr Hwnd
        {
            get { return IntPtr.Zero; }
        }

        protected virtual void WndProc(ref Message m)
        {
        }

        public void Dispose()
        {
        }
    }
}
