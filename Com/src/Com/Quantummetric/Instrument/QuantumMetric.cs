/*
 * Lets managed code drive a Java QuantumMetric object that has no managed subclass of its own.
 * Each override turns its arguments into JNI values, calls the Java method of the same name
 * through the shared _members table, and converts any result back to a managed value. Strings,
 * lists and maps become JNI local references that are deleted in finally blocks after the call.
 * Object arguments only lend their existing handles, and GC.KeepAlive keeps them alive until the
 * call ends. The delegate types at the end describe native callback shapes named after their JNI
 * signatures, such as the one SessionCookieOnChangeListener uses for onChange.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using Android.Runtime;
using Java.Interop;

namespace Com.Quantummetric.Instrument {

	/// <summary>
	/// DoNotGenerateAcw means no Java class is emitted for this type, because it only ever wraps
	/// objects that already exist on the Java side.
	/// </summary>
	[global::Android.Runtime.Register ("com/quantummetric/instrument/QuantumMetric", DoNotGenerateAcw=true)]
	internal class QuantumMetricInvoker : QuantumMetric {

		/// <summary>
		/// Lookup table for the Java class; every call below passes a key of the Java method name,
		/// a dot and its JNI signature, and this table turns that key into the method to invoke.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/quantummetric/instrument/QuantumMetric", typeof (QuantumMetricInvoker));

		/// <summary>
		/// Wraps an existing Java reference; transfer says whether this wrapper takes over the
		/// passed reference and releases it later, or leaves ownership with the caller.
		/// </summary>
		public QuantumMetricInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
		{
		}

		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			// Reports the managed type whose member table is in use, which is this invoker class
			// itself.
			get { return _members.ManagedPeerType; }
		}

		[Register ("_addFrozeUIListener", "(Lcom/quantummetric/instrument/EventListener;)V", "Get_addFrozeUIListener_Lcom_quantummetric_instrument_EventListener_Handler")]
		protected override unsafe void _addFrozeUIListener (global::Com.Quantummetric.Instrument.IEventListener? p0)
		{
			try {
				// stackalloc keeps the argument array off the managed heap, and its length must
				// equal the parameter count in the JNI signature, here one.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// IEventListener is an interface, so the listener is cast to Java.Lang.Object to
				// reach its Handle; an IJavaObject that does not derive from Java.Lang.Object
				// would make this cast throw InvalidCastException, while null is sent as a zero
				// handle.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// InvokeAbstractVoidMethod dispatches virtually on the Java object, so whichever
				// Java class actually implements the method does the work.
				_members.InstanceMethods.InvokeAbstractVoidMethod ("_addFrozeUIListener.(Lcom/quantummetric/instrument/EventListener;)V", this, __args);
			} finally {
				// Keeps the managed listener reachable until the Java call returns, so its wrapper
				// cannot be collected and its handle released while Java is still using it.
				global::System.GC.KeepAlive (p0);
			}
		}

		[Register ("_addPossibleFrustrationListener", "(Lcom/quantummetric/instrument/EventListener;)V", "Get_addPossibleFrustrationListener_Lcom_quantummetric_instrument_EventListener_Handler")]
		protected override unsafe void _addPossibleFrustrationListener (global::Com.Quantummetric.Instrument.IEventListener? p0)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				_members.InstanceMethods.InvokeAbstractVoidMethod ("_addPossibleFrustrationListener.(Lcom/quantummetric/instrument/EventListener;)V", this, __args);
			} finally {
				global::System.GC.KeepAlive (p0);
			}
		}

		[Register ("_addSessionCookieOnChangeListener", "(Lcom/quantummetric/instrument/SessionCookieOnChangeListener;)V", "Get_addSessionCookieOnChangeListener_Lcom_quantummetric_instrument_SessionCookieOnChangeListener_Handler")]
		protected override unsafe void _addSessionCookieOnChangeListener (global::Com.Quantummetric.Instrument.SessionCookieOnChangeListener? p0)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// SessionCookieOnChangeListener derives from Java.Lang.Object, so its Handle can
				// be read without the cast used for interface parameters.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : p0.Handle);
				_members.InstanceMethods.InvokeAbstractVoidMethod ("_addSessionCookieOnChangeListener.(Lcom/quantummetric/instrument/SessionCookieOnChangeListener;)V", this, __args);
			} finally {
				global::System.GC.KeepAlive (p0);
			}
		}

		[Register ("_enableOfflineTestingMode", "()Ljava/lang/String;", "Get_enableOfflineTestingModeHandler")]
		protected override unsafe string? _enableOfflineTestingMode ()
		{
			// null is passed as the argument pointer because the Java method takes no parameters.
			var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("_enableOfflineTestingMode.()Ljava/lang/String;", this, null);
			// TransferLocalRef makes GetString delete the returned local reference after copying
			// the text; a Java null comes back as a null string.
			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		[Register ("_enableReplay", "(Z)V", "Get_enableReplay_ZHandler")]
		protected override unsafe void _enableReplay (bool p0)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// A bool is passed by value as a JNI boolean, so there is no reference to free and no
			// try/finally is needed.
			__args [0] = new JniArgumentValue (p0);
			_members.InstanceMethods.InvokeAbstractVoidMethod ("_enableReplay.(Z)V", this, __args);
		}

		[Register ("_enableWebViewInjection", "(ZLjava/util/List;)V", "Get_enableWebViewInjection_ZLjava_util_List_Handler")]
		protected override unsafe void _enableWebViewInjection (bool p0, global::System.Collections.Generic.IList<string>? p1)
		{
			// Created before the try block so the finally block only runs once there is a handle
			// to delete.
			IntPtr native_p1 = global::Android.Runtime.JavaList<string>.ToLocalJniHandle (p1);
			try {
				// Two slots, matching the boolean and the java.util.List in the signature
				// "(ZLjava/util/List;)V".
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (p0);
				__args [1] = new JniArgumentValue (native_p1);
				_members.InstanceMethods.InvokeAbstractVoidMethod ("_enableWebViewInjection.(ZLjava/util/List;)V", this, __args);
			} finally {
				// Local references come from a limited per-thread table and are not freed until
				// control returns to Java, so each call frees the ones it made.
				JNIEnv.DeleteLocalRef (native_p1);
				global::System.GC.KeepAlive (p1);
			}
		}

		[Register ("_encryptView", "(Landroid/view/View;)V", "Get_encryptView_Landroid_view_View_Handler")]
		protected override unsafe void _encryptView (global::Android.Views.View? p0)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				_members.InstanceMethods.InvokeAbstractVoidMethod ("_encryptView.(Landroid/view/View;)V", this, __args);
			} finally {
				global::System.GC.KeepAlive (p0);
			}
		}

		[Register ("_getQuery", "(Landroid/net/Uri;)Landroid/net/Uri;", "Get_getQuery_Landroid_net_Uri_Handler")]
		protected override unsafe global::Android.Net.Uri? _getQuery (global::Android.Net.Uri? p0)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("_getQuery.(Landroid/net/Uri;)Landroid/net/Uri;", this, __args);
				// GetObject returns a managed wrapper for the Java Uri and, with TransferLocalRef,
				// takes ownership of the returned local reference; a Java null gives null.
				return global::Java.Lang.Object.GetObject<global::Android.Net.Uri> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::System.GC.KeepAlive (p0);
			}
		}

		[Register ("_getReplay", "()Ljava/lang/String;", "Get_getReplayHandler")]
		protected override unsafe string? _getReplay ()
		{
			var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("_getReplay.()Ljava/lang/String;", this, null);
			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		[Register ("_internalStop", "()V", "Get_internalStopHandler")]
		protected override unsafe void _internalStop ()
		{
			_members.InstanceMethods.InvokeAbstractVoidMethod ("_internalStop.()V", this, null);
		}

		[Register ("_logRequest", "(Ljava/lang/String;Ljava/lang/String;JJILjava/lang/String;Ljava/lang/String;Ljava/util/Map;Ljava/util/Map;)V", "Get_logRequest_Ljava_lang_String_Ljava_lang_String_JJILjava_lang_String_Ljava_lang_String_Ljava_util_Map_Ljava_util_Map_Handler")]
		protected override unsafe void _logRequest (string? p0, string? p1, long p2, long p3, int p4, string? p5, string? p6, global::System.Collections.Generic.IDictionary<string, object>? p7, global::System.Collections.Generic.IDictionary<string, object>? p8)
		{
			// Each string becomes a new Java string, and both dictionaries become java.util.Map
			// references, all as local references that the finally block deletes.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			IntPtr native_p5 = JNIEnv.NewString (p5);
			IntPtr native_p6 = JNIEnv.NewString (p6);
			IntPtr native_p7 = global::Android.Runtime.JavaDictionary<string, object>.ToLocalJniHandle (p7);
			IntPtr native_p8 = global::Android.Runtime.JavaDictionary<string, object>.ToLocalJniHandle (p8);
			try {
				// Slot order must follow the signature: String, String, J, J, I, String, String,
				// Map, Map, so p2 and p3 travel as 64-bit longs and p4 as a 32-bit int.
				JniArgumentValue* __args = stackalloc JniArgumentValue [9];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (native_p1);
				__args [2] = new JniArgumentValue (p2);
				__args [3] = new JniArgumentValue (p3);
				__args [4] = new JniArgumentValue (p4);
				__args [5] = new JniArgumentValue (native_p5);
				__args [6] = new JniArgumentValue (native_p6);
				__args [7] = new JniArgumentValue (native_p7);
				__args [8] = new JniArgumentValue (native_p8);
				_members.InstanceMethods.InvokeAbstractVoidMethod ("_logRequest.(Ljava/lang/String;Ljava/lang/String;JJILjava/lang/String;Ljava/lang/String;Ljava/util/Map;Ljava/util/Map;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
				JNIEnv.DeleteLocalRef (native_p5);
				JNIEnv.DeleteLocalRef (native_p6);
				JNIEnv.DeleteLocalRef (native_p7);
				JNIEnv.DeleteLocalRef (native_p8);
				// Only the dictionaries are kept alive; the strings were already turned into
				// separate Java strings, so their managed objects are not needed during the call.
				global::System.GC.KeepAlive (p7);
				global::System.GC.KeepAlive (p8);
			}
		}

		[Register ("_manualPageSync", "(Ljava/lang/String;)V", "Get_manualPageSync_Ljava_lang_String_Handler")]
		protected override unsafe void _manualPageSync (string? p0)
		{
			// A single string argument follows the same create, call and delete pattern as
			// _logRequest.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				_members.InstanceMethods.InvokeAbstractVoidMethod ("_manualPageSync.(Ljava/lang/String;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		[Register ("_maskContentOfType", "(Lcom/quantummetric/instrument/QMMaskingMap;)V", "Get_maskContentOfType_Lcom_quantummetric_instrument_QMMaskingMap_Handler")]
		protected override unsafe void _maskContentOfType (global::Com.Quantummetric.Instrument.QMMaskingMap? p0)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// QMMaskingMap is cast to Java.Lang.Object only to read its Handle; a null map is
				// sent as a zero handle.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				_members.InstanceMethods.InvokeAbstractVoidMethod ("_maskContentOfType.(Lcom/quantummetric/instrument/QMMaskingMap;)V", this, __args);
			} finally {
				global::System.GC.KeepAlive (p0);
			}
		}

		[Register ("_maskText", "(Landroid/view/View;)V", "Get_maskText_Landroid_view_View_Handler")]
		protected override unsafe void _maskText (global::Android.Views.View? p0)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				_members.InstanceMethods.InvokeAbstractVoidMethod ("_maskText.(Landroid/view/View;)V", this, __args);
			} finally {
				global::System.GC.KeepAlive (p0);
			}
		}

		[Register ("_maskView", "(Landroid/view/View;)V", "Get_maskView_Landroid_view_View_Handler")]
		protected override unsafe void _maskView (global::Android.Views.View? p0)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				_members.InstanceMethods.InvokeAbstractVoidMethod ("_maskView.(Landroid/view/View;)V", this, __args);
			} finally {
				global::System.GC.KeepAlive (p0);
			}
		}

		[Register ("_removeSessionCookieOnChangeListener", "(Lcom/quantummetric/instrument/SessionCookieOnChangeListener;)Z", "Get_removeSessionCookieOnChangeListener_Lcom_quantummetric_instrument_SessionCookieOnChangeListener_Handler")]
		protected override unsafe bool _removeSessionCookieOnChangeListener (global::Com.Quantummetric.Instrument.SessionCookieOnChangeListener? p0)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : p0.Handle);
				// The Java boolean result is returned straight from InvokeAbstractBooleanMethod,
				// and the finally block still runs after the return value is taken.
				return _members.InstanceMethods.InvokeAbstractBooleanMethod ("_removeSessionCookieOnChangeListener.(Lcom/quantummetric/instrument/SessionCookieOnChangeListener;)Z", this, __args);
			} finally {
				global::System.GC.KeepAlive (p0);
			}
		}

		[Register ("_resetSession", "(Z)V", "Get_resetSession_ZHandler")]
		protected override unsafe void _resetSession (bool p0)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0);
			// Like _enableReplay, this passes only a boolean, so nothing needs freeing afterwards.
			_members.InstanceMethods.InvokeAbstractVoidMethod ("_resetSession.(Z)V", this, __args);
		}

		[Register ("_resume", "()V", "Get_resumeHandler")]
		protected override unsafe void _resume ()
		{
			// No arguments and no result, so the call needs no argument array or cleanup.
			_members.InstanceMethods.InvokeAbstractVoidMethod ("_resume.()V", this, null);
		}

		/// <summary>
		/// Unlike the other overrides, this one is public, so callers outside the class hierarchy
		/// can reach it.
		/// </summary>
		[Register ("_sendOutOfBandData", "(Ljava/lang/String;Ljava/lang/Object;)V", "Get_sendOutOfBandData_Ljava_lang_String_Ljava_lang_Object_Handler")]
		public override unsafe void _sendOutOfBandData (string? p0, global::Java.Lang.Object? p1)
		{
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_p0);
				// p1 is already a Java.Lang.Object, so its existing handle is lent; only the
				// string gets a new local reference that must be deleted.
				__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : p1.Handle);
				_members.InstanceMethods.InvokeAbstractVoidMethod ("_sendOutOfBandData.(Ljava/lang/String;Ljava/lang/Object;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
				// Only p1 needs KeepAlive, because the string was already copied into a separate
				// Java string.
				global::System.GC.KeepAlive (p1);
			}
		}

		[Register ("_sendPageEvent", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V", "Get_sendPageEvent_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Handler")]
		protected override unsafe void _sendPageEvent (string? p0, string? p1, string? p2)
		{
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			IntPtr native_p2 = JNIEnv.NewString (p2);
			try {
				// The three strings fill the slots in the same order as the three String
				// parameters of the signature.
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (native_p1);
				__args [2] = new JniArgumentValue (native_p2);
				_members.InstanceMethods.InvokeAbstractVoidMethod ("_sendPageEvent.(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
				JNIEnv.DeleteLocalRef (native_p2);
			}
		}

		[Register ("_setWebviewBlockPage", "(Ljava/lang/String;)V", "Get_setWebviewBlockPage_Ljava_lang_String_Handler")]
		protected override unsafe void _setWebviewBlockPage (string? p0)
		{
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				_members.InstanceMethods.InvokeAbstractVoidMethod ("_setWebviewBlockPage.(Ljava/lang/String;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		[Register ("_setWebviewScrubList", "(Ljava/lang/String;)V", "Get_setWebviewScrubList_Ljava_lang_String_Handler")]
		protected override unsafe void _setWebviewScrubList (string? p0)
		{
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				_members.InstanceMethods.InvokeAbstractVoidMethod ("_setWebviewScrubList.(Ljava/lang/String;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		[Register ("_stop", "()V", "Get_stopHandler")]
		protected override unsafe void _stop ()
		{
			// Stop call with no arguments, dispatched to the Java object's own implementation like
			// every other call here.
			_members.InstanceMethods.InvokeAbstractVoidMethod ("_stop.()V", this, null);
		}
	} // Com.Quantummetric.Instrument.QuantumMetricInvoker
} // Com.Quantummetric.Instrument

internal delegate void _JniMarshal_PPLLJJILLLL_V (IntPtr jnienv, IntPtr klass, IntPtr p0, IntPtr p1, long p2, long p3, int p4, IntPtr p5, IntPtr p6, IntPtr p7, IntPtr p8);
internal delegate void _JniMarshal_PPLLL_V (IntPtr jnienv, IntPtr klass, IntPtr p0, IntPtr p1, IntPtr p2);
internal delegate void _JniMarshal_PPLL_V (IntPtr jnienv, IntPtr klass, IntPtr p0, IntPtr p1);
internal delegate IntPtr _JniMarshal_PPL_L (IntPtr jnienv, IntPtr klass, IntPtr p0);
internal delegate void _JniMarshal_PPL_V (IntPtr jnienv, IntPtr klass, IntPtr p0);
internal delegate bool _JniMarshal_PPL_Z (IntPtr jnienv, IntPtr klass, IntPtr p0);
/// <summary>
/// For example, PPZL_V takes a bool and then one object reference and returns nothing, which is the
/// parameter layout of _enableWebViewInjection.
/// </summary>
internal delegate void _JniMarshal_PPZL_V (IntPtr jnienv, IntPtr klass, bool p0, IntPtr p1);
internal delegate void _JniMarshal_PPZ_V (IntPtr jnienv, IntPtr klass, bool p0);
internal delegate IntPtr _JniMarshal_PP_L (IntPtr jnienv, IntPtr klass);
internal delegate void _JniMarshal_PP_V (IntPtr jnienv, IntPtr klass);
