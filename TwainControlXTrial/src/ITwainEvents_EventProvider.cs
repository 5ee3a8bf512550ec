/*
 * Bridges managed event handlers to the control's ITwainEvents connection point. Each add_ call
 * finds the connection point on first use through Init, then advises a new sink helper and lists
 * it with its cookie and handler. Each remove_ call unadvises the first listed helper holding an
 * equal handler, and once the list empties it releases the connection point so a later add starts
 * over. Every method runs under a lock on the instance.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections;
using System.Threading;
using ComTypes = System.Runtime.InteropServices.ComTypes;
namespace TwainControlXTrial {
	internal sealed partial class ITwainEvents_EventProvider : ITwainEvents_Event, IDisposable {
		/// <summary>
		/// Runs only under the lock while m_ConnectionPoint is null; it creates a fresh list, so it
		/// must not run while sinks are still listed.
		/// </summary>
		private void Init() {
			// FindConnectionPoint takes the id by ref, so it is held in a local.
			Guid eventsGuid = typeof(ITwainEvents).GUID;
			m_ConnectionPointContainer.FindConnectionPoint(ref eventsGuid, out m_ConnectionPoint);
			m_aEventSinkHelpers = new ArrayList();
		}
		public void add_OnAcquire(ITwainEvents_OnAcquireEventHandler handler) {
			Monitor.Enter(this);
			try {
				if (m_ConnectionPoint == null) Init();
				ITwainEvents_SinkHelper sinkHelper = new ITwainEvents_SinkHelper();
				// If Advise throws, the helper is never added to the list, so no cookie is left
				// behind to unadvise.
				m_ConnectionPoint.Advise(sinkHelper, out sinkHelper.m_dwCookie);
				sinkHelper.m_OnAcquireDelegate = handler;
				m_aEventSinkHelpers.Add(sinkHelper);
			}
			finally {
				Monitor.Exit(this);
			}
		}
		public void remove_OnAcquire(ITwainEvents_OnAcquireEventHandler handler) {
			Monitor.Enter(this);
			try {
				if (m_aEventSinkHelpers != null) {
					int count = m_aEventSinkHelpers.Count;
					for (int i = 0; i < count; i++) {
						ITwainEvents_SinkHelper sinkHelper = (ITwainEvents_SinkHelper)m_aEventSinkHelpers[i];
						// Matching uses Delegate.Equals and stops at the first hit, so adding the
						// same handler twice makes two sinks that need two removals.
						if (sinkHelper.m_OnAcquireDelegate != null && sinkHelper.m_OnAcquireDelegate.Equals(handler)) {
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
							// count is the size before RemoveAt, so count <= 1 means the list is
							// now empty. For example, with two handlers the first removal sees 2
							// and keeps the point, and the second sees 1 and releases it; the
							// nulled fields make the next add call Init.
							if (count <= 1) {
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							// RemoveAt shifted the list and left count stale, so the loop must
							// stop here.
							break;
						}
					}
				}
			}
			finally {
				Monitor.Exit(this);
			}
		}
		public void add_OnCancel(ITwainEvents_OnCancelEventHandler handler) {
			Monitor.Enter(this);
			try {
				if (m_ConnectionPoint == null) Init();
				ITwainEvents_SinkHelper sinkHelper = new ITwainEvents_SinkHelper();
				m_ConnectionPoint.Advise(sinkHelper, out sinkHelper.m_dwCookie);
				sinkHelper.m_OnCancelDelegate = handler;
				m_aEventSinkHelpers.Add(sinkHelper);
			}
			finally {
				Monitor.Exit(this);
			}
		}
		public void remove_OnCancel(ITwainEvents_OnCancelEventHandler handler) {
			Monitor.Enter(this);
			try {
				if (m_aEventSinkHelpers != null) {
					int count = m_aEventSinkHelpers.Count;
					for (int i = 0; i < count; i++) {
						ITwainEvents_SinkHelper sinkHelper = (ITwainEvents_SinkHelper)m_aEventSinkHelpers[i];
						if (sinkHelper.m_OnCancelDelegate != null && sinkHelper.m_OnCancelDelegate.Equals(handler)) {
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
							if (count <= 1) {
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}
			finally {
				Monitor.Exit(this);
			}
		}
		public void add_OnFinish(ITwainEvents_OnFinishEventHandler handler) {
			Monitor.Enter(this);
			try {
				if (m_ConnectionPoint == null) Init();
				ITwainEvents_SinkHelper sinkHelper = new ITwainEvents_SinkHelper();
				m_ConnectionPoint.Advise(sinkHelper, out sinkHelper.m_dwCookie);
				sinkHelper.m_OnFinishDelegate = handler;
				m_aEventSinkHelpers.Add(sinkHelper);
			}
			finally {
				Monitor.Exit(this);
			}
		}
		public void remove_OnFinish(ITwainEvents_OnFinishEventHandler handler) {
			Monitor.Enter(this);
			try {
				if (m_aEventSinkHelpers != null) {
					int count = m_aEventSinkHelpers.Count;
					for (int i = 0; i < count; i++) {
						ITwainEvents_SinkHelper sinkHelper = (ITwainEvents_SinkHelper)m_aEventSinkHelpers[i];
						if (sinkHelper.m_OnFinishDelegate != null && sinkHelper.m_OnFinishDelegate.Equals(handler)) {
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
							if (count <= 1) {
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}
			finally {
				Monitor.Exit(this);
			}
		}
		private ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
		private ArrayList m_aEventSinkHelpers;
		private ComTypes.IConnectionPoint m_ConnectionPoint;
		/// <summary>
		/// The container must be the control itself; the cast throws InvalidCastException
		/// otherwise. The connection point is not looked up until the first add.
		/// </summary>
		public ITwainEvents_EventProvider(object container) {
			 m_ConnectionPointContainer = (ComTypes.IConnectionPointContainer)container;
		}
		public void Dispose() { Finalize(); GC.SuppressFinalize(this); }
	}
}
