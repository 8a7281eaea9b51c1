using System;
using Microsoft.WindowsCE.Forms;

namespace MiveRix.Embedded.Utility
{
    /// <summary>
    /// Message window that raises an event for each window message it receives.
    /// </summary>
    internal class AsyncMessageWindow: MessageWindow
    {
        #region MessageReceived Event
        /// <summary>
        /// Message is a struct, so the constructor stores a copy. Handlers see the message but
        /// cannot change what base.WndProc receives.
        /// </summary>
        public class MessageReceivedEventArgs : EventArgs
        {
            readonly Message ReceivedMsg;

            public MessageReceivedEventArgs(ref Message ReceivedMsg)
            {
                this.ReceivedMsg = ReceivedMsg;
            }

            public Message ReceivedMessage
            {
                get
                {
                    return this.ReceivedMsg;
                }
            }
        }

        public delegate void MessageReceivedEventHandler(object sender, MessageReceivedEventArgs e);

        /// <summary>
        /// The MessageReceived event is fired when a window message has been received.
        /// </summary>
        public event MessageReceivedEventHandler MessageReceived;

        /// <summary>
        /// Raise the MessageReceived event.
        /// </summary>
        /// <param name="e">MessageReceivedEventArgs for the MessageReceived event.</param>
        protected virtual void OnMessageReceived(MessageReceivedEventArgs e)
        {
            if (this.MessageReceived != null)
                this.MessageReceived(this, e);
        }
        #endregion

        /// <summary>
        /// Holds only the arguments of the most recent message.
        /// </summary>
        private MessageReceivedEventArgs ReceivedMessage;

        internal AsyncMessageWindow()
            : base()
        {
        }

        override protected void WndProc(ref Message Message)
        {
            try
            {
                // Handlers run before default processing, on the window's own thread.
                ReceivedMessage = new MessageReceivedEventArgs(ref Message);
                OnMessageReceived(ReceivedMessage);
                // Skipped if a handler throws, because the exception propagates out of WndProc.
                base.WndProc(ref Message);
            }
            catch (Exception)
            {
                throw;
            }
        }

    }
}
