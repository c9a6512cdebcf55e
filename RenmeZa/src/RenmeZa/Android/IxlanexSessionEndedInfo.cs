/*
 * Lets managed code use the Java class com/ixlanex/IxlanexSessionEndedInfo, which is built from
 * one string and exposes it read-only as SessionId. Managed reads call getSessionId through the
 * shared _members table. When Java calls getSessionId on a managed subclass, the call enters
 * through n_GetSessionId, which returns the virtual SessionId of the managed peer. The constructor
 * releases its temporary string reference in a finally block.
 */
using System;
using System.Text;

using Android.Runtime;
using Java.Interop;

namespace RenmeZa.Android
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.ixlanex']/class[@name='IxlanexSessionEndedInfo']"
	[global::Android.Runtime.Register("com/ixlanex/IxlanexSessionEndedInfo", DoNotGenerateAcw = true)]
	public class IxlanexSessionEndedInfo : global::Java.Lang.Object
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
		/// All JNI lookups for this class go through this table.
		/// </summary>
		readonly static global::Java.Interop.JniPeerMembers _members =  new XAPeerMembers ("com/ixlanex/IxlanexSessionEndedInfo", typeof (IxlanexSessionEndedInfo));

		protected IxlanexSessionEndedInfo (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.ixlanex']/class[@name='IxlanexSessionEndedInfo']/constructor[@name='IxlanexSessionEndedInfo' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register (".ctor", "(Ljava/lang/String;)V", "")]
		public unsafe IxlanexSessionEndedInfo (string? p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			// A null p0 becomes a null Java string argument.
			var native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;)V", this, __args);
			} finally {
				// Frees the local reference whether or not the Java constructor succeeds.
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

		/// <summary>
		/// Java entry point for a managed override of getSessionId; the peer is looked up without
		/// taking ownership of the Java reference.
		/// </summary>
		static IntPtr n_GetSessionId (IntPtr jnienv, IntPtr native__this)
		{
			global::RenmeZa.Android.IxlanexSessionEndedInfo __this = global::Java.Lang.Object.GetObject<global::RenmeZa.Android.IxlanexSessionEndedInfo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// A null SessionId comes back to Java as a null reference.
			return JNIEnv.NewString (__this.SessionId);
		}
#pragma warning restore 0169

		public virtual unsafe string? SessionId {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.ixlanex']/class[@name='IxlanexSessionEndedInfo']/method[@name='getSessionId' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getSessionId", "()Ljava/lang/String;", "GetGetSessionIdHandler")]
			get {
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getSessionId.()Ljava/lang/String;", this, null);
					// Converts the result and releases the local reference Java returned; a null
					// Java string gives null.
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}
	}
}
