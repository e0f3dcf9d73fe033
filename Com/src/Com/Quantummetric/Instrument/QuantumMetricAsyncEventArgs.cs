/*
 * Event data holding a single Java object passed at construction, with no setter afterwards.
 */
namespace Com.Quantummetric.Instrument
{
	public class QuantumMetricAsyncEventArgs : global::System.EventArgs
	{
		public QuantumMetricAsyncEventArgs (Java.Lang.Object p0)
		{
			this.p0 = p0;
		}

		Java.Lang.Object p0;

		public Java.Lang.Object P0 {
			get { return p0; }
		}
	}
}
