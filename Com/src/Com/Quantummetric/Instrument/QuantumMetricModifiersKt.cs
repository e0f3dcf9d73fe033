/*
 * Gives managed code the three string keys that the Java class QuantumMetricModifiersKt exposes as
 * the static fields named in their Register attributes; apart from the usual peer lookups, the
 * class only has an internal constructor for wrapping an existing Java object.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using Android.Runtime;
using Java.Interop;

namespace Com.Quantummetric.Instrument {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.quantummetric.instrument']/class[@name='QuantumMetricModifiersKt']"
	[global::Android.Runtime.Register ("com/quantummetric/instrument/QuantumMetricModifiersKt", DoNotGenerateAcw=true)]
	public sealed class QuantumMetricModifiersKt : global::Java.Lang.Object {
		/// <summary>
		/// Being const, the value is copied into any assembly that uses it at build time instead of
		/// being read from Java at run time.
		/// </summary>
		[global::Android.Runtime.Register ("KEY_QM_ENCRYPT")]
		public const string KeyQmEncrypt = "QuantumMetricEncrypt";

		[global::Android.Runtime.Register ("KEY_QM_MASK")]
		public const string KeyQmMask = "QuantumMetricMask";

		[global::Android.Runtime.Register ("KEY_QM_WHITELIST")]
		public const string KeyQmWhitelist = "QuantumMetricWhitelist";

		static readonly JniPeerMembers _members = new XAPeerMembers ("com/quantummetric/instrument/QuantumMetricModifiersKt", typeof (QuantumMetricModifiersKt));

		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Internal, so only code in this assembly can wrap an existing Java reference, and no
		/// public way exists to create a new instance.
		/// </summary>
		internal QuantumMetricModifiersKt (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

	} // Com.Quantummetric.Instrument.QuantumMetricModifiersKt
} // Com.Quantummetric.Instrument
