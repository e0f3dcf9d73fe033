/*
 * Event data wrapping one Java object, set by the constructor, then read-only.
 */
namespace Com.Quantummetric.Instrument
{
	public class EventEventArgs : global::System.EventArgs
	{
		public EventEventArgs (Java.Lang.Object p0)
		{
			this.p0 = p0;
		}

		Java.Lang.Object p0;

		public Java.Lang.Object P0 {
			get { return p0; }
		}
	}
}
