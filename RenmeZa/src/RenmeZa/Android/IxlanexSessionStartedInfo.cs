/*
 * Lets managed code use the Java class com/ixlanex/IxlanexSessionStartedInfo, built from a session
 * id string and a flag. The two values are read back through IsVideoRecorded and SessionId. Both
 * are read-only and call isVideoRecorded or getSessionId on the Java object through the shared
 * _members table. When Java calls those methods on a managed subclass, n_IsVideoRecorded or
 * n_GetSessionId finds the managed peer and returns its virtual property. Their handler delegates
 * are built lazily and cached.
 */
using System;
using System.Text;

using Android.Runtime;
using Java.Interop;

namespace RenmeZa.Android
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.ixlanex']/class[@name='IxlanexSessionStartedInfo']"
	[global::Android.Runtime.Register("com/ixlanex/IxlanexSessionStartedInfo", DoNotGenerateAcw = true)]
	public class IxlanexSessionStartedInfo : global::Java.Lang.Object
	{
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get {
				return _members;
			}
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Holds the JNI class and method IDs used by every member below.
		/// </summary>
		readonly static global::Java.Interop.JniPeerMembers _members =  new XAPeerMembers ("com/ixlanex/IxlanexSessionStartedInfo", typeof (IxlanexSessionStartedInfo));

		protected IxlanexSessionStartedInfo (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.ixlanex']/class[@name='IxlanexSessionStartedInfo']/constructor[@name='IxlanexSessionStartedInfo' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='boolean']]"
		[global::Android.Runtime.Register (".ctor", "(Ljava/lang/String;Z)V", "")]
		public unsafe IxlanexSessionStartedInfo (string? p0, bool p1) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle that is already set means the Java object exists and must not be created
			// again.
			if (Handle != IntPtr.Zero)
				return;

			var native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_p0);
				// The flag goes into slot 1 as a JNI boolean, after the session id reference in
				// slot 0, matching "(Ljava/lang/String;Z)V".
				__args [1] = new JniArgumentValue (p1);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;Z)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;Z)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static Delegate cb_isVideoRecorded;
#pragma warning disable 0169
		static Delegate GetIsVideoRecordedHandler ()
		{
			if (cb_isVideoRecorded == null)
				cb_isVideoRecorded = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsVideoRecorded);
			return cb_isVideoRecorded;
		}

		/// <summary>
		/// Entry point from Java for isVideoRecorded; the result comes from the managed property,
		/// so an override decides it.
		/// </summary>
		static bool n_IsVideoRecorded (IntPtr jnienv, IntPtr native__this)
		{
			global::RenmeZa.Android.IxlanexSessionStartedInfo __this = global::Java.Lang.Object.GetObject<global::RenmeZa.Android.IxlanexSessionStartedInfo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.IsVideoRecorded;
		}
#pragma warning restore 0169

		public virtual unsafe bool IsVideoRecorded {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.ixlanex']/class[@name='IxlanexSessionStartedInfo']/method[@name='isVideoRecorded' and count(parameter)=0]"
			[global::Android.Runtime.Register ("isVideoRecorded", "()Z", "GetIsVideoRecordedHandler")]
			get {
				try {
					// A boolean result has no JNI reference to release, unlike SessionId below.
					var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod ("isVideoRecorded.()Z", this, null);
					return __rm;
				} finally {
				}
			}
		}

		static Delegate cb_getSessionId;
#pragma warning disable 0169
		static Delegate GetGetSessionIdHandler ()
		{
			if (cb_getSessionId == null)
				cb_getSessionId = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSessionId);
			return cb_getSessionId;
		}

		/// <summary>
		/// Creates a new local reference for the result, which the Java caller receives; null
		/// becomes a null reference.
		/// </summary>
		static IntPtr n_GetSessionId (IntPtr jnienv, IntPtr native__this)
		{
			global::RenmeZa.Android.IxlanexSessionStartedInfo __this = global::Java.Lang.Object.GetObject<global::RenmeZa.Android.IxlanexSessionStartedInfo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.SessionId);
		}
#pragma warning restore 0169

		public virtual unsafe string? SessionId {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.ixlanex']/class[@name='IxlanexSessionStartedInfo']/method[@name='getSessionId' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getSessionId", "()Ljava/lang/String;", "GetGetSessionIdHandler")]
			get {
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getSessionId.()Ljava/lang/String;", this, null);
					// TransferLocalRef makes the conversion release the returned local reference.
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}
	}
}
