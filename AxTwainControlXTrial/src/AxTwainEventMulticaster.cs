/*
 * Forwards TWAIN control callbacks received through ITwainEvents to the owning AxTwain wrapper,
 * which raises the matching event with itself as sender and empty arguments.
 */
using System;
using System.Runtime.InteropServices;

namespace AxTwainControlXTrial
{
	// Events
	[
		ClassInterface(ClassInterfaceType.None)
	]
	public class AxTwainEventMulticaster:  TwainControlXTrial.ITwainEvents
	{
		/// <summary>
		/// Set once in the constructor; every callback dereferences it, so a null parent throws on
		/// the first event.
		/// </summary>
		private	AxTwain	parent;

		public	AxTwainEventMulticaster(AxTwain parent)
		{
			this.parent	= parent;
		}

		public	virtual	void	OnAcquire()
		{
			parent.RaiseOnOnAcquire(parent, new System.EventArgs());
		}

		public	virtual	void	OnCancel()
		{
			parent.RaiseOnOnCancel(parent, new System.EventArgs());
		}

		public	virtual	void	OnFinish()
		{
			parent.RaiseOnOnFinish(parent, new System.EventArgs());
		}
	}
}
