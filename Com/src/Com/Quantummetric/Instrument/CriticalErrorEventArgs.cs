/*
 * Event data holding one string, set at construction and read-only afterwards.
 */
namespace Com.Quantummetric.Instrument
{

public class CriticalErrorEventArgs : global::System.EventArgs
{
	public CriticalErrorEventArgs (string p0)
	{
		this.p0 = p0;
	}

	string p0;
	public string P0 {
		get { return p0; }
	}
}
}
