/*
 * Lets managed code use the Java class com/ixlanex/IxlanexSessionEndingInfo, built from a session
 * id string and a flag. It exposes the session id, plus a get/set pair named ShouldEndSession and
 * SetShouldEndSession. Managed calls go to the Java methods through the shared _members table.
 * Java calls to getSessionId, shouldEndSession or setShouldEndSession on a managed subclass enter
 * through the matching n_ method. That method looks up the managed peer and calls its virtual
 * member, so an override can change what Java sees. Each delegate for these entry points is
 * created once and then cached.
 */
using System;
using System.Text;

using Android.Runtime;
using Java.Interop;

namespace RenmeZa.Android
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.ixlanex']/class[@name='IxlanexSessionEndingInfo']"
	[global::Android.Runtime.Register("com/ixlanex/IxlanexSessionEndingInfo", DoNotGenerateAcw = true)]
	public class IxlanexSessionEndingInfo : global::Java.Lang.Object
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
		/// Member table shared by the constructor, the property and both methods.
		/// </summary>
		readonly static global::Java.Interop.JniPeerMembers _members =  new XAPeerMembers ("com/ixlanex/IxlanexSessionEndingInfo", typeof (IxlanexSessionEndingInfo));

		protected IxlanexSessionEndingInfo (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.ixlanex']/class[@name='IxlanexSessionEndingInfo']/constructor[@name='IxlanexSessionEndingInfo' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='boolean']]"
		[global::Android.Runtime.Register (".ctor", "(Ljava/lang/String;Z)V", "")]
		public unsafe IxlanexSessionEndingInfo (string? p0, bool p1) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Skips creating a Java object when one already exists for this peer.
			if (Handle != IntPtr.Zero)
				return;

			var native_p0 = JNIEnv.NewString (p0);
			try {
				// Two argument slots: the string reference in slot 0 and the flag in slot 1,
				// matching the (String, boolean) signature.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_p0);
				// A bool is packed as a JNI boolean value and needs no cleanup, unlike the string
				// in slot 0.
				__args [1] = new JniArgumentValue (p1);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;Z)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;Z)V", this, __args);
			} finally {
				// Only the string reference is freed; the flag is a plain value.
				JNIEnv.DeleteLocalRef (native_p0);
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

		static IntPtr n_GetSessionId (IntPtr jnienv, IntPtr native__this)
		{
			global::RenmeZa.Android.IxlanexSessionEndingInfo __this = global::Java.Lang.Object.GetObject<global::RenmeZa.Android.IxlanexSessionEndingInfo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.SessionId);
		}
#pragma warning restore 0169

		public virtual unsafe string? SessionId {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.ixlanex']/class[@name='IxlanexSessionEndingInfo']/method[@name='getSessionId' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getSessionId", "()Ljava/lang/String;", "GetGetSessionIdHandler")]
			get {
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getSessionId.()Ljava/lang/String;", this, null);
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate cb_setShouldEndSession_Z;
#pragma warning disable 0169
		/// <summary>
		/// Connector named in the Register attribute on SetShouldEndSession; it builds the delegate
		/// once.
		/// </summary>
		static Delegate GetSetShouldEndSession_ZHandler ()
		{
			if (cb_setShouldEndSession_Z == null)
				cb_setShouldEndSession_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetShouldEndSession_Z);
			return cb_setShouldEndSession_Z;
		}

		/// <summary>
		/// Called from Java with a plain boolean, so only the object reference needs a lookup.
		/// </summary>
		static void n_SetShouldEndSession_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::RenmeZa.Android.IxlanexSessionEndingInfo __this = global::Java.Lang.Object.GetObject<global::RenmeZa.Android.IxlanexSessionEndingInfo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.SetShouldEndSession (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ixlanex']/class[@name='IxlanexSessionEndingInfo']/method[@name='setShouldEndSession' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[global::Android.Runtime.Register ("setShouldEndSession", "(Z)V", "GetSetShouldEndSession_ZHandler")]
		public virtual unsafe void SetShouldEndSession (bool p0)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0);
				// A virtual call for this exact type, a non-virtual call to the Java method for a
				// managed subclass, so a subclass that calls the base method does not loop back
				// into its own override.
				_members.InstanceMethods.InvokeVirtualVoidMethod ("setShouldEndSession.(Z)V", this, __args);
			} finally {
			}
		}

		static Delegate cb_shouldEndSession;
#pragma warning disable 0169
		static Delegate GetShouldEndSessionHandler ()
		{
			if (cb_shouldEndSession == null)
				cb_shouldEndSession = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_ShouldEndSession);
			return cb_shouldEndSession;
		}

		/// <summary>
		/// Returns whatever the managed ShouldEndSession returns, including an override.
		/// </summary>
		static bool n_ShouldEndSession (IntPtr jnienv, IntPtr native__this)
		{
			global::RenmeZa.Android.IxlanexSessionEndingInfo __this = global::Java.Lang.Object.GetObject<global::RenmeZa.Android.IxlanexSessionEndingInfo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.ShouldEndSession ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ixlanex']/class[@name='IxlanexSessionEndingInfo']/method[@name='shouldEndSession' and count(parameter)=0]"
		[global::Android.Runtime.Register ("shouldEndSession", "()Z", "GetShouldEndSessionHandler")]
		public virtual unsafe bool ShouldEndSession ()
		{
			try {
				// The boolean comes straight back from JNI with no reference to release.
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod ("shouldEndSession.()Z", this, null);
				return __rm;
			} finally {
			}
		}
	}
}
