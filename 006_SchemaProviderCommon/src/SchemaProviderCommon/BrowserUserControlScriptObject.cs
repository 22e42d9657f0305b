/*
 * Relays calls into .NET events: Close raises the closed event with empty arguments, while
 * RecordIsDirty and RecordValid each raise the record-changed event with a new EditorEventArgs
 * that carries one flag. ComVisible(true) exposes the public members to COM callers. Each method
 * checks for subscribers first, so a call with no handlers attached does nothing.
 */
using System.Runtime.InteropServices;

namespace SchemaProviderCommon
{
	[ComVisible(true)]
	public class BrowserUserControlScriptObject
	{
		public BrowserUserControlScriptObject()
		{
		}

		#region Public Delegates or EventHandlers
		public delegate void ClosedEventHandler(object sender, System.EventArgs e);
		public delegate void RecordChangedEventHandler(object sender, EditorEventArgs e);

		#endregion

		#region Public Member Variables
		public event ClosedEventHandler BrowserUserControlClosedEvent;
		public event RecordChangedEventHandler BrowserUserControlRecordChangedEvent; 
		#endregion

		#region ScriptObject Events
		public void Close()
		{
			if (BrowserUserControlClosedEvent != null)
			{
				BrowserUserControlClosedEvent(this, System.EventArgs.Empty);
			}
		}

		public void RecordIsDirty()
		{
			if (BrowserUserControlRecordChangedEvent != null)
			{
				EditorEventArgs e = new EditorEventArgs();
				e.IsDirty = true;
				BrowserUserControlRecordChangedEvent(this, e);
			}
		}
		public void RecordValid(bool bvalid)
		{
			if (BrowserUserControlRecordChangedEvent != null)
			{
				EditorEventArgs e = new EditorEventArgs();
				e.IsValid = bvalid;
				BrowserUserControlRecordChangedEvent(this, e);
			}
		}

		 
		#endregion

	}
}
