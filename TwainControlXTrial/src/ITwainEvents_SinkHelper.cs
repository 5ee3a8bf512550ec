/*
 * Implements ITwainEvents by forwarding each event method to the managed delegate held in the
 * matching public field. With ClassInterfaceType.None, COM sees only ITwainEvents on this class.
 * The fields are set from outside after construction.
 */
using System.Runtime.InteropServices;

namespace TwainControlXTrial
{
    [ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class ITwainEvents_SinkHelper : ITwainEvents
    {
        public ITwainEvents_OnAcquireEventHandler m_OnAcquireDelegate;

        public int m_dwCookie;

        public ITwainEvents_OnCancelEventHandler m_OnCancelDelegate;

        public ITwainEvents_OnFinishEventHandler m_OnFinishDelegate;

        /// <summary>
        /// Each handler checks for null first, so an event arriving before its delegate is assigned
        /// does nothing.
        /// </summary>
        public void OnAcquire()
        {
            if (this.m_OnAcquireDelegate != null)
            {
                this.m_OnAcquireDelegate();
            }
        }

        public void OnCancel()
        {
            if (this.m_OnCancelDelegate != null)
            {
                this.m_OnCancelDelegate();
            }
        }

        public void OnFinish()
        {
            if (this.m_OnFinishDelegate != null)
            {
                this.m_OnFinishDelegate();
            }
        }

        /// <summary>
        /// Internal constructor: instances start with cookie 0 and no delegates attached.
        /// </summary>
        internal ITwainEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_OnAcquireDelegate = null;
            this.m_OnCancelDelegate = null;
            this.m_OnFinishDelegate = null;
        }
    }
}
