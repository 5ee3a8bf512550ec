using System;
using System.Runtime.InteropServices;
using System.Threading;
namespace TwainControlXTrial {
	internal sealed partial class ITwainEvents_EventProvider {
		// C# reserves the add_X and remove_X names of an event, so the events are implemented
		// explicitly and handed to those methods.
		event ITwainEvents_OnAcquireEventHandler ITwainEvents_Event.OnAcquire {
			add { add_OnAcquire(value); }
			remove { remove_OnAcquire(value); }
		}
		event ITwainEvents_OnCancelEventHandler ITwainEvents_Event.OnCancel {
			add { add_OnCancel(value); }
			remove { remove_OnCancel(value); }
		}
		event ITwainEvents_OnFinishEventHandler ITwainEvents_Event.OnFinish {
			add { add_OnFinish(value); }
			remove { remove_OnFinish(value); }
		}
		// Unadvises every sink still listed and drops the connection point; Dispose calls it.
		public void Finalize() {
			Monitor.Enter(this);
			try {
				if (m_ConnectionPoint != null) {
					int count = m_aEventSinkHelpers.Count;
					for (int i = 0; i < count; i++) {
						ITwainEvents_SinkHelper sinkHelper = (ITwainEvents_SinkHelper)m_aEventSinkHelpers[i];
						m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
					}
					Marshal.ReleaseComObject(m_ConnectionPoint);
					m_ConnectionPoint = null;
					m_aEventSinkHelpers = null;
				}
			}
			finally {
				Monitor.Exit(this);
			}
		}
	}
}
