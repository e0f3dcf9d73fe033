/*
 * Connects a Java session cookie change callback to managed code in both directions. A managed
 * subclass overrides OnChange; when Java calls onChange on its peer, the runtime gets a delegate
 * from GetOnChange_Ljava_lang_String_Ljava_lang_String_Handler, and
 * n_OnChange_Ljava_lang_String_Ljava_lang_String_ finds the managed object, converts both Java
 * strings and calls the override. The public constructor creates the Java object when the managed
 * one is made first. SessionCookieOnChangeListenerInvoker handles Java-created listeners with no
 * managed subclass by sending OnChange back to Java.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Text;
using Android.Runtime;
using Java.Interop;

namespace Com.Quantummetric.Instrument {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.quantummetric.instrument']/class[@name='SessionCookieOnChangeListener']"
	[global::Android.Runtime.Register ("com/quantummetric/instrument/SessionCookieOnChangeListener", DoNotGenerateAcw=true)]
	public abstract class SessionCookieOnChangeListener
		: global::Java.Lang.Object
	{
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/quantummetric/instrument/SessionCookieOnChangeListener", typeof (SessionCookieOnChangeListener));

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
		/// Wraps an existing Java object without creating a new one; transfer sets who owns the
		/// passed reference.
		/// </summary>
		protected SessionCookieOnChangeListener (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		[Register (".ctor", "()V", "")]
		public SessionCookieOnChangeListener () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle is already set when the Java side created this object first and the runtime
			// is only building its managed peer, so no second Java object must be made.
			if (Handle != IntPtr.Zero)
				return;

			// GetType() passes the actual subclass, so the Java object created is the one tied to
			// that subclass and its onChange calls reach the override.
			var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			// The handle is stored before FinishCreateInstance runs the Java no-argument
			// constructor, so the Java object already has a managed peer during construction.
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		/// <summary>
		/// Cached so the delegate is created only once; the static field keeps it reachable for as
		/// long as Java may call through it.
		/// </summary>
		static Delegate cb_onChange_Ljava_lang_String_Ljava_lang_String_;
		#pragma warning disable 0169
		static Delegate GetOnChange_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			if (cb_onChange_Ljava_lang_String_Ljava_lang_String_ == null)
				cb_onChange_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_OnChange_Ljava_lang_String_Ljava_lang_String_);
			return cb_onChange_Ljava_lang_String_Ljava_lang_String_;
		}

		static void n_OnChange_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			// DoNotTransfer is used because the Java caller owns these references and frees them
			// when the call returns, so the wrapper and the string copies must not delete them.
			global::Com.Quantummetric.Instrument.SessionCookieOnChangeListener __this = global::Java.Lang.Object.GetObject<global::Com.Quantummetric.Instrument.SessionCookieOnChangeListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			// Dispatches to the subclass's override; a Java null for either string arrives as
			// null.
			__this.OnChange (p0, p1);
		}
		#pragma warning restore 0169

		[Register ("onChange", "(Ljava/lang/String;Ljava/lang/String;)V", "GetOnChange_Ljava_lang_String_Ljava_lang_String_Handler")]
		protected abstract void OnChange (string? p0, string? p1);

		[Register ("onComplete", "(Ljava/lang/String;Ljava/lang/String;)V", "")]
		public unsafe void OnComplete (string? sessionCookie, string? userCookie)
		{
			IntPtr native_sessionCookie = JNIEnv.NewString (sessionCookie);
			IntPtr native_userCookie = JNIEnv.NewString (userCookie);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_sessionCookie);
				__args [1] = new JniArgumentValue (native_userCookie);
				// Non-virtual, so the onComplete defined in the Java class
				// SessionCookieOnChangeListener runs even if the Java object's class overrides it,
				// and managed subclasses cannot replace this method because it is not virtual.
				_members.InstanceMethods.InvokeNonvirtualVoidMethod ("onComplete.(Ljava/lang/String;Ljava/lang/String;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_sessionCookie);
				JNIEnv.DeleteLocalRef (native_userCookie);
			}
		}
	} // Com.Quantummetric.Instrument.SessionCookieOnChangeListener

	[global::Android.Runtime.Register ("com/quantummetric/instrument/SessionCookieOnChangeListener", DoNotGenerateAcw=true)]
	internal class SessionCookieOnChangeListenerInvoker : SessionCookieOnChangeListener {

		static readonly JniPeerMembers _members = new XAPeerMembers ("com/quantummetric/instrument/SessionCookieOnChangeListener", typeof (SessionCookieOnChangeListenerInvoker));

		/// <summary>
		/// Created by the runtime for a Java listener that has no managed subclass, wrapping that
		/// existing reference.
		/// </summary>
		public SessionCookieOnChangeListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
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
			get { return _members.ManagedPeerType; }
		}

		[Register ("onChange", "(Ljava/lang/String;Ljava/lang/String;)V", "GetOnChange_Ljava_lang_String_Ljava_lang_String_Handler")]
		protected override unsafe void OnChange (string? p0, string? p1)
		{
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (native_p1);
				// Dispatches virtually to the Java object's own onChange, which is the only
				// implementation such a listener has; both strings are freed afterwards.
				_members.InstanceMethods.InvokeAbstractVoidMethod ("onChange.(Ljava/lang/String;Ljava/lang/String;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}
	} // Com.Quantummetric.Instrument.SessionCookieOnChangeListenerInvoker

	// Metadata.xml XPath reference: path="/api/package[@name='com.quantummetric.instrument']/interface[@name='CriticalErrorListener']"
	[Register ("com/quantummetric/instrument/CriticalErrorListener", "", "Com.Quantummetric.Instrument.ICriticalErrorListenerInvoker")]
	public interface ICriticalErrorListener : IJavaObject {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.quantummetric.instrument']/interface[@name='CriticalErrorListener']/method[@name='onError' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("onError", "(Ljava/lang/String;)V", "GetOnError_Ljava_lang_String_Handler:Com.Quantummetric.Instrument.ICriticalErrorListenerInvoker, QMBindingAndroid")]
		void OnError (string? p0);

	}

	// Metadata.xml XPath reference: path="/api/package[@name='com.quantummetric.instrument']/interface[@name='EventListener']"
	[Register ("com/quantummetric/instrument/EventListener", "", "Com.Quantummetric.Instrument.IEventListenerInvoker")]
	[global::Java.Interop.JavaTypeParameters (new string [] {"T"})]
	public interface IEventListener : IJavaObject {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.quantummetric.instrument']/interface[@name='EventListener']/method[@name='onEvent' and count(parameter)=1 and parameter[1][@type='T']]"
		[Register ("onEvent", "(Ljava/lang/Object;)V", "GetOnEvent_Ljava_lang_Object_Handler:Com.Quantummetric.Instrument.IEventListenerInvoker, QMBindingAndroid")]
		void OnEvent (Java.Lang.Object? p0);

	}
}
