#pragma warning disable 1591

namespace Com.Quantummetric.Instrument {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.quantummetric.instrument']/interface[@name='QuantumMetricAsyncListener']"
	[global::Android.Runtime.Register ("com/quantummetric/instrument/QuantumMetricAsyncListener", "", "Com.Quantummetric.Instrument.IQuantumMetricAsyncListenerInvoker")]
	[global::Java.Interop.JavaTypeParameters (new global::System.String [] {"T"})]
	public partial interface IQuantumMetricAsyncListener : global::Android.Runtime.IJavaObject {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.quantummetric.instrument']/interface[@name='QuantumMetricAsyncListener']/method[@name='onResult' and count(parameter)=1 and parameter[1][@type='T']]"
		[global::Android.Runtime.Register ("onResult", "(Ljava/lang/Object;)V", "GetOnResult_Ljava_lang_Object_Handler:Com.Quantummetric.Instrument.IQuantumMetricAsyncListenerInvoker, QMBindingAndroid")]
		void OnResult (Java.Lang.Object? p0);

	}
}
