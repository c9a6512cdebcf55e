/*
 * Lets managed code use the Java class com/ixlanex/IxlanexSessionStartingInfo, built from a single
 * boolean. It exposes a get/set pair for that flag, ShouldStartSession and SetShouldStartSession,
 * each calling the Java method through the shared _members table. No string reference crosses JNI
 * here, so no call frees any local reference. Java calls to shouldStartSession or
 * setShouldStartSession on a managed subclass enter through n_ShouldStartSession and
 * n_SetShouldStartSession_Z. Those methods look up the managed peer and call its virtual method;
 * their delegates are cached after first use.
 */
using System;

using Android.Runtime;
using Java.Interop;

namespace RenmeZa.Android
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.ixlanex']/class[@name='IxlanexSessionStartingInfo']"
	[global::Android.Runtime.Register("com/ixlanex/IxlanexSessionStartingInfo", DoNotGenerateAcw = true)]
	public class IxlanexSessionStartingInfo : global::Java.Lang.Object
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
		/// Shared table that the constructor and both methods use for JNI lookups.
		/// </summary>
		readonly static global::Java.Interop.JniPeerMembers _members =  new XAPeerMembers ("com/ixlanex/IxlanexSessionStartingInfo", typeof (IxlanexSessionStartingInfo));

		protected IxlanexSessionStartingInfo (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.ixlanex']/class[@name='IxlanexSessionStartingInfo']/constructor[@name='IxlanexSessionStartingInfo' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[global::Android.Runtime.Register (".ctor", "(Z)V", "")]
		public unsafe IxlanexSessionStartingInfo (bool p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Avoids a second Java instance when the Java side already made this peer.
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A single boolean argument for the "(Z)V" constructor.
				__args [0] = new JniArgumentValue (p0);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Z)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Z)V", this, __args);
			} finally {
			}
		}

		static Delegate cb_setShouldStartSession_Z;
#pragma warning disable 0169
		/// <summary>
		/// Connector named in the Register attribute on SetShouldStartSession; it builds and caches
		/// the delegate on first use.
		/// </summary>
		static Delegate GetSetShouldStartSession_ZHandler ()
		{
			if (cb_setShouldStartSession_Z == null)
				cb_setShouldStartSession_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetShouldStartSession_Z);
			return cb_setShouldStartSession_Z;
		}

		/// <summary>
		/// The Java caller passes the flag as a plain boolean; only the object reference needs a
		/// lookup.
		/// </summary>
		static void n_SetShouldStartSession_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::RenmeZa.Android.IxlanexSessionStartingInfo __this = global::Java.Lang.Object.GetObject<global::RenmeZa.Android.IxlanexSessionStartingInfo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.SetShouldStartSession (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ixlanex']/class[@name='IxlanexSessionStartingInfo']/method[@name='setShouldStartSession' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[global::Android.Runtime.Register ("setShouldStartSession", "(Z)V", "GetSetShouldStartSession_ZHandler")]
		public virtual unsafe void SetShouldStartSession (bool p0)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0);
				// A virtual call for this exact type and a non-virtual call to the Java method for
				// a managed subclass.
				_members.InstanceMethods.InvokeVirtualVoidMethod ("setShouldStartSession.(Z)V", this, __args);
			} finally {
			}
		}

		static Delegate cb_shouldStartSession;
#pragma warning disable 0169
		static Delegate GetShouldStartSessionHandler ()
		{
			if (cb_shouldStartSession == null)
				cb_shouldStartSession = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_ShouldStartSession);
			return cb_shouldStartSession;
		}

		/// <summary>
		/// Java entry point for shouldStartSession; it returns the result of the managed method, so
		/// an override decides it.
		/// </summary>
		static bool n_ShouldStartSession (IntPtr jnienv, IntPtr native__this)
		{
			global::RenmeZa.Android.IxlanexSessionStartingInfo __this = global::Java.Lang.Object.GetObject<global::RenmeZa.Android.IxlanexSessionStartingInfo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.ShouldStartSession ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ixlanex']/class[@name='IxlanexSessionStartingInfo']/method[@name='shouldStartSession' and count(parameter)=0]"
		[global::Android.Runtime.Register ("shouldStartSession", "()Z", "GetShouldStartSessionHandler")]
		public virtual unsafe bool ShouldStartSession ()
		{
			try {
				// The boolean comes straight from the Java method; there is nothing to release.
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod ("shouldStartSession.()Z", this, null);
				return __rm;
			} finally {
			}
		}
	}
}
