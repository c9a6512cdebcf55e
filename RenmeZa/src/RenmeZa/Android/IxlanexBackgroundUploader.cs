/*
 * Lets managed code use the Java class com/ixlanex/IxlanexBackgroundUploader, an IntentService
 * subclass, and carries calls both ways across JNI. A managed call to OnHandleIntent goes to the
 * Java method through the static _members table that the class shares. A Java call that reaches a
 * managed override enters through n_OnHandleIntent_Landroid_content_Intent_. That method finds the
 * managed peer and calls its OnHandleIntent. The delegate for that entry point is created on first
 * request and then cached in a static field.
 */
using System;

using Android.App;
using Android.Runtime;
using Java.Interop;

namespace RenmeZa.Android
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.ixlanex']/class[@name='IxlanexBackgroundUploader']"
	[global::Android.Runtime.Register("com/ixlanex/IxlanexBackgroundUploader", DoNotGenerateAcw = true)]
	public class IxlanexBackgroundUploader : global::Android.App.IntentService
	{
		/// <summary>
		/// JNI handle of the Java class, read from the shared member table.
		/// </summary>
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
		/// A single table per class holds the JNI type and its cached method IDs. Every property
		/// above and every call below goes through it, so this Java name must match the one in the
		/// Register attribute.
		/// </summary>
		readonly static global::Java.Interop.JniPeerMembers _members =  new XAPeerMembers ("com/ixlanex/IxlanexBackgroundUploader", typeof (IxlanexBackgroundUploader));

		/// <summary>
		/// Wraps a Java object that already exists; the ownership flag decides whether this wrapper
		/// takes over the given reference.
		/// </summary>
		protected IxlanexBackgroundUploader (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.ixlanex']/class[@name='IxlanexBackgroundUploader']/constructor[@name='IxlanexBackgroundUploader' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe IxlanexBackgroundUploader () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero handle means the Java side already created the object along with this
			// managed peer, so a second Java instance must not be made.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// Passing GetType() lets a managed subclass create its own Java type. The handle
				// is bound before FinishCreateInstance runs, so calls made during the Java
				// constructor can reach this peer.
				var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		static Delegate cb_onHandleIntent_Landroid_content_Intent_;
#pragma warning disable 0169
		/// <summary>
		/// Found by name through the Register attribute on OnHandleIntent; the delegate is built
		/// once and reused.
		/// </summary>
		static Delegate GetOnHandleIntent_Landroid_content_Intent_Handler ()
		{
			if (cb_onHandleIntent_Landroid_content_Intent_ == null)
				cb_onHandleIntent_Landroid_content_Intent_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnHandleIntent_Landroid_content_Intent_);
			return cb_onHandleIntent_Landroid_content_Intent_;
		}

		static void n_OnHandleIntent_Landroid_content_Intent_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			// With DoNotTransfer, both references stay owned by the Java caller; they are only
			// looked up here, never released.
			global::RenmeZa.Android.IxlanexBackgroundUploader __this = global::Java.Lang.Object.GetObject<global::RenmeZa.Android.IxlanexBackgroundUploader> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Android.Content.Intent? p0 = global::Java.Lang.Object.GetObject<global::Android.Content.Intent> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnHandleIntent (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.ixlanex']/class[@name='IxlanexBackgroundUploader']/method[@abstract='true' and @visibility='protected' and count(parameter)=1 and parameter[1][@type='android.content.Intent']]"
		[global::Android.Runtime.Register ("onHandleIntent", "(Landroid/content/Intent;)V", "GetOnHandleIntent_Landroid_content_Intent_Handler")]
		protected override unsafe void OnHandleIntent (global::Android.Content.Intent? p0)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null intent is passed as a null JNI reference.
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// Makes a virtual call when this object is exactly this class and a non-virtual
				// call to this Java method for managed subclasses.
				_members.InstanceMethods.InvokeVirtualVoidMethod ("onHandleIntent.(Landroid/content/Intent;)V", this, __args);
			} finally {
			}
		}
	}
}
