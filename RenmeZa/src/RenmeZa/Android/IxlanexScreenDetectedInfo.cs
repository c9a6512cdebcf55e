/*
 * Lets managed code use the Java class com/ixlanex/IxlanexScreenDetectedInfo, which carries one
 * screen-name string. The constructor and the ScreenName accessors turn managed strings into JNI
 * local references, call the Java method through the shared _members table, and release those
 * references afterwards. The n_ methods are the way in when Java calls getScreenName or
 * setScreenName on a managed subclass. Each one looks up the managed peer and then reads or writes
 * its virtual ScreenName. Their delegates are created lazily and cached in static fields.
 */
using System;
using System.Text;

using Android.Runtime;
using Java.Interop;

namespace RenmeZa.Android
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.ixlanex']/class[@name='IxlanexScreenDetectedInfo']"
	[global::Android.Runtime.Register("com/ixlanex/IxlanexScreenDetectedInfo", DoNotGenerateAcw = true)]
	public class IxlanexScreenDetectedInfo : global::Java.Lang.Object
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
		/// Shared member table for every call in this class; its Java name must match the Register
		/// attribute above.
		/// </summary>
		readonly static global::Java.Interop.JniPeerMembers _members =  new XAPeerMembers ("com/ixlanex/IxlanexScreenDetectedInfo", typeof (IxlanexScreenDetectedInfo));

		protected IxlanexScreenDetectedInfo (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.ixlanex']/class[@name='IxlanexScreenDetectedInfo']/constructor[@name='IxlanexScreenDetectedInfo' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register (".ctor", "(Ljava/lang/String;)V", "")]
		public unsafe IxlanexScreenDetectedInfo (string? p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Returns early when the Java side has already created the object and this managed
			// peer with it.
			if (Handle != IntPtr.Zero)
				return;

			// Creates a JNI local reference holding the string. A null string becomes a null
			// reference, so the Java constructor receives null.
			var native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				// Creates the Java object of the runtime type with the (String) constructor.
				// Binding the handle before finishing lets calls made during construction find
				// this peer.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;)V", this, __args);
			} finally {
				// Runs in the finally block so the local reference is freed even if construction
				// throws; otherwise repeated calls could fill the JNI local reference table.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static Delegate cb_getScreenName;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute on the getter; builds the delegate once and caches it.
		/// </summary>
		static Delegate GetGetScreenNameHandler ()
		{
			if (cb_getScreenName == null)
				cb_getScreenName = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetScreenName);
			return cb_getScreenName;
		}

		static IntPtr n_GetScreenName (IntPtr jnienv, IntPtr native__this)
		{
			global::RenmeZa.Android.IxlanexScreenDetectedInfo __this = global::Java.Lang.Object.GetObject<global::RenmeZa.Android.IxlanexScreenDetectedInfo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Goes through the virtual property, so a managed override decides the value. The new
			// local reference is handed back to the Java caller.
			return JNIEnv.NewString (__this.ScreenName);
		}
#pragma warning restore 0169

		static Delegate cb_setScreenName_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetScreenName_Ljava_lang_String_Handler ()
		{
			if (cb_setScreenName_Ljava_lang_String_ == null)
				cb_setScreenName_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetScreenName_Ljava_lang_String_);
			return cb_setScreenName_Ljava_lang_String_;
		}

		static void n_SetScreenName_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::RenmeZa.Android.IxlanexScreenDetectedInfo __this = global::Java.Lang.Object.GetObject<global::RenmeZa.Android.IxlanexScreenDetectedInfo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// DoNotTransfer, because the string reference belongs to the Java caller and must not
			// be freed here.
			string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer)!;
			__this.ScreenName = p0;
		}
#pragma warning restore 0169

		/// <summary>
		/// Getter and setter each cross into Java on every access; no value is kept on the managed
		/// side.
		/// </summary>
		public virtual unsafe string? ScreenName {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.ixlanex']/class[@name='IxlanexScreenDetectedInfo']/method[@name='getScreenName' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getScreenName", "()Ljava/lang/String;", "GetGetScreenNameHandler")]
			get {
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getScreenName.()Ljava/lang/String;", this, null);
					// TransferLocalRef converts the returned Java string and also releases its
					// local reference.
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.ixlanex']/class[@name='IxlanexScreenDetectedInfo']/method[@name='setScreenName' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[global::Android.Runtime.Register ("setScreenName", "(Ljava/lang/String;)V", "GetSetScreenName_Ljava_lang_String_Handler")]
			set {
				var native_value = JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeVirtualVoidMethod ("setScreenName.(Ljava/lang/String;)V", this, __args);
				} finally {
					// Frees the temporary string reference even if the Java setter throws.
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}
	}
}
