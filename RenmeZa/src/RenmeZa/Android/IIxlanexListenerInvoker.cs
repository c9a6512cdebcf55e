/*
 * Lets managed code call a Java object that implements the listener interface, and routes Java
 * callbacks to managed listeners. Calls from managed code look up the method on the wrapped
 * object's own class, keep its ID per instance, and invoke it through JNI with the info object's
 * handle. Calls from Java start in the static n_ methods. Java reaches them through delegates
 * returned by the Get...Handler methods, and each finds the managed listener for the Java object
 * and forwards the info object to it. The constructor checks the object's type and keeps its class
 * in a global reference, which Dispose releases.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace RenmeZa.Android
{
    /// <summary>
    /// Wraps a Java object implementing com.ixlanex.IxlanexListener, so managed code can call its
    /// methods through JNI.
    /// </summary>
    [Register("com/ixlanex/IxlanexListener", DoNotGenerateAcw = true)]
    internal class IIxlanexListenerInvoker : global::Java.Lang.Object, IIxlanexListener
    {
        /// <summary>
        /// Describes the Java interface itself; java_class_ref and ThresholdType come from it,
        /// while calls go through class_ref instead.
        /// </summary>
        internal static readonly JniPeerMembers _members = new JniPeerMembers("com/ixlanex/IxlanexListener", typeof(IIxlanexListenerInvoker));

        /// <summary>
        /// Global reference to the class of the wrapped object, which may be any class implementing
        /// the interface. It is owned by this instance, created in the constructor and released in
        /// Dispose.
        /// </summary>
        IntPtr class_ref;

        /// <summary>
        /// Static and shared by every instance, since the delegate for the n_ method does not
        /// depend on which object is wrapped; it stays null until its handler method first runs.
        /// </summary>
        static Delegate cb_onIxlanexScreenDetected_Lcom_ixlanex_IxlanexScreenDetectedInfo_;
        /// <summary>
        /// Kept per instance because it is looked up on class_ref, which differs between wrapped
        /// objects; IntPtr.Zero means it has not been looked up yet.
        /// </summary>
        IntPtr id_onIxlanexScreenDetected_Lcom_ixlanex_IxlanexScreenDetectedInfo_;
        static Delegate cb_onIxlanexSessionEnded_Lcom_ixlanex_IxlanexSessionEndedInfo_;
        IntPtr id_onIxlanexSessionEnded_Lcom_ixlanex_IxlanexSessionEndedInfo_;
        static Delegate cb_onIxlanexSessionEnding_Lcom_ixlanex_IxlanexSessionEndingInfo_;
        IntPtr id_onIxlanexSessionEnding_Lcom_ixlanex_IxlanexSessionEndingInfo_;
        static Delegate cb_onIxlanexSessionStarted_Lcom_ixlanex_IxlanexSessionStartedInfo_;
        IntPtr id_onIxlanexSessionStarted_Lcom_ixlanex_IxlanexSessionStartedInfo_;
        static Delegate cb_onIxlanexSessionStarting_Lcom_ixlanex_IxlanexSessionStartingInfo_;
        IntPtr id_onIxlanexSessionStarting_Lcom_ixlanex_IxlanexSessionStartingInfo_;

        /// <summary>
        /// The interface's class, used only in Validate to check that a handle implements it.
        /// </summary>
        static IntPtr java_class_ref
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        public override JniPeerMembers JniPeerMembers
        {
            get { return _members; }
        }

        /// <summary>
        /// Reports the concrete class held in class_ref rather than the interface.
        /// </summary>
        protected override IntPtr ThresholdClass
        {
            get { return class_ref; }
        }

        protected override Type ThresholdType
        {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Returns the managed object already tied to the handle if there is one, otherwise a new
        /// wrapper; transfer decides whether the reference passed in is taken over.
        /// </summary>
        public static IIxlanexListener GetObject(IntPtr handle, JniHandleOwnership transfer)
        {
            return global::Java.Lang.Object.GetObject<IIxlanexListener>(handle, transfer);
        }

        /// <summary>
        /// Runs inside the constructor's base call, before any field is set, so a handle of the
        /// wrong type never becomes a peer.
        /// </summary>
        static IntPtr Validate(IntPtr handle)
        {
            // The message names the object's real Java class, for example "Unable to convert
            // instance of type 'java.lang.String' to type 'com.ixlanex.IxlanexListener'."
            if (!JNIEnv.IsInstanceOf(handle, java_class_ref))
                throw new InvalidCastException(string.Format("Unable to convert instance of type '{0}' to type '{1}'.",
                    JNIEnv.GetClassNameFromInstance(handle), "com.ixlanex.IxlanexListener"));
            return handle;
        }

        /// <summary>
        /// The class reference is freed before the base disposes the object handle.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (class_ref != IntPtr.Zero)
                JNIEnv.DeleteGlobalRef(class_ref);
            // Zeroed after the delete, so a second Dispose does not free the same global reference
            // twice.
            class_ref = IntPtr.Zero;
            base.Dispose(disposing);
        }

        public IIxlanexListenerInvoker(IntPtr handle, JniHandleOwnership transfer)
            : base(Validate(handle), transfer)
        {
            // GetObjectClass returns a local reference that is valid only for the current JNI
            // call. The global copy keeps the class usable for later calls on any thread, and the
            // local one is deleted at once so local references do not pile up.
            IntPtr localRef = JNIEnv.GetObjectClass(Handle);
            class_ref = JNIEnv.NewGlobalRef(localRef);
            JNIEnv.DeleteLocalRef(localRef);
        }

        /// <summary>
        /// Named, together with this type, in the Register attribute on the interface method; the
        /// runtime calls it to get the delegate Java invokes for onIxlanexScreenDetected, creating
        /// it on first use.
        /// </summary>
        static Delegate GetOnIxlanexScreenDetected_Lcom_ixlanex_IxlanexScreenDetectedInfo_Handler()
        {
            if (cb_onIxlanexScreenDetected_Lcom_ixlanex_IxlanexScreenDetectedInfo_ == null)
                cb_onIxlanexScreenDetected_Lcom_ixlanex_IxlanexScreenDetectedInfo_ = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr>)n_OnIxlanexScreenDetected_Lcom_ixlanex_IxlanexScreenDetectedInfo_);
            return cb_onIxlanexScreenDetected_Lcom_ixlanex_IxlanexScreenDetectedInfo_;
        }

        /// <summary>
        /// native__this is the Java listener and native_p0 the info object; DoNotTransfer leaves
        /// both references with the caller, since JNI frees them when the call returns.
        /// </summary>
        static void n_OnIxlanexScreenDetected_Lcom_ixlanex_IxlanexScreenDetectedInfo_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            IIxlanexListener listener = global::Java.Lang.Object.GetObject<IIxlanexListener>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            IxlanexScreenDetectedInfo p0 = global::Java.Lang.Object.GetObject<IxlanexScreenDetectedInfo>(native_p0, JniHandleOwnership.DoNotTransfer);
            // Dispatches through the interface, so the managed class behind native__this decides
            // what happens.
            listener.OnIxlanexScreenDetected(p0);
        }

        /// <summary>
        /// The Java method is found on the wrapped object's class on the first call and reused on
        /// later ones.
        /// </summary>
        public unsafe void OnIxlanexScreenDetected(IxlanexScreenDetectedInfo p0)
        {
            if (id_onIxlanexScreenDetected_Lcom_ixlanex_IxlanexScreenDetectedInfo_ == IntPtr.Zero)
                id_onIxlanexScreenDetected_Lcom_ixlanex_IxlanexScreenDetectedInfo_ = JNIEnv.GetMethodID(class_ref, "onIxlanexScreenDetected", "(Lcom/ixlanex/IxlanexScreenDetectedInfo;)V");
            JValue* args = stackalloc JValue[1];
            // A null p0 is sent as a null Java reference; otherwise the info object's handle is
            // sent, and that handle stays owned by p0.
            args[0] = new JValue(p0 == null ? IntPtr.Zero : p0.Handle);
            // This is a non-static call on Handle, so the wrapped object's own implementation
            // runs; no result comes back.
            JNIEnv.CallVoidMethod(Handle, id_onIxlanexScreenDetected_Lcom_ixlanex_IxlanexScreenDetectedInfo_, args);
        }

        static Delegate GetOnIxlanexSessionEnded_Lcom_ixlanex_IxlanexSessionEndedInfo_Handler()
        {
            if (cb_onIxlanexSessionEnded_Lcom_ixlanex_IxlanexSessionEndedInfo_ == null)
                cb_onIxlanexSessionEnded_Lcom_ixlanex_IxlanexSessionEndedInfo_ = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr>)n_OnIxlanexSessionEnded_Lcom_ixlanex_IxlanexSessionEndedInfo_);
            return cb_onIxlanexSessionEnded_Lcom_ixlanex_IxlanexSessionEndedInfo_;
        }

        /// <summary>
        /// Java calls this when its session-ended callback reaches a managed listener; the info
        /// object arrives as a raw handle and becomes a managed IxlanexSessionEndedInfo before it
        /// is forwarded.
        /// </summary>
        static void n_OnIxlanexSessionEnded_Lcom_ixlanex_IxlanexSessionEndedInfo_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            IIxlanexListener listener = global::Java.Lang.Object.GetObject<IIxlanexListener>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            IxlanexSessionEndedInfo p0 = global::Java.Lang.Object.GetObject<IxlanexSessionEndedInfo>(native_p0, JniHandleOwnership.DoNotTransfer);
            listener.OnIxlanexSessionEnded(p0);
        }

        public unsafe void OnIxlanexSessionEnded(IxlanexSessionEndedInfo p0)
        {
            // The ID is cached in this instance only, so a second invoker for an object of the
            // same class looks it up again.
            if (id_onIxlanexSessionEnded_Lcom_ixlanex_IxlanexSessionEndedInfo_ == IntPtr.Zero)
                id_onIxlanexSessionEnded_Lcom_ixlanex_IxlanexSessionEndedInfo_ = JNIEnv.GetMethodID(class_ref, "onIxlanexSessionEnded", "(Lcom/ixlanex/IxlanexSessionEndedInfo;)V");
            JValue* args = stackalloc JValue[1];
            args[0] = new JValue(p0 == null ? IntPtr.Zero : p0.Handle);
            JNIEnv.CallVoidMethod(Handle, id_onIxlanexSessionEnded_Lcom_ixlanex_IxlanexSessionEndedInfo_, args);
        }

        static Delegate GetOnIxlanexSessionEnding_Lcom_ixlanex_IxlanexSessionEndingInfo_Handler()
        {
            if (cb_onIxlanexSessionEnding_Lcom_ixlanex_IxlanexSessionEndingInfo_ == null)
                cb_onIxlanexSessionEnding_Lcom_ixlanex_IxlanexSessionEndingInfo_ = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr>)n_OnIxlanexSessionEnding_Lcom_ixlanex_IxlanexSessionEndingInfo_);
            return cb_onIxlanexSessionEnding_Lcom_ixlanex_IxlanexSessionEndingInfo_;
        }

        static void n_OnIxlanexSessionEnding_Lcom_ixlanex_IxlanexSessionEndingInfo_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            IIxlanexListener listener = global::Java.Lang.Object.GetObject<IIxlanexListener>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            IxlanexSessionEndingInfo p0 = global::Java.Lang.Object.GetObject<IxlanexSessionEndingInfo>(native_p0, JniHandleOwnership.DoNotTransfer);
            listener.OnIxlanexSessionEnding(p0);
        }

        public unsafe void OnIxlanexSessionEnding(IxlanexSessionEndingInfo p0)
        {
            // The signature string must match the Java declaration exactly, including the L...;
            // form of the parameter type, or the lookup fails.
            if (id_onIxlanexSessionEnding_Lcom_ixlanex_IxlanexSessionEndingInfo_ == IntPtr.Zero)
                id_onIxlanexSessionEnding_Lcom_ixlanex_IxlanexSessionEndingInfo_ = JNIEnv.GetMethodID(class_ref, "onIxlanexSessionEnding", "(Lcom/ixlanex/IxlanexSessionEndingInfo;)V");
            JValue* args = stackalloc JValue[1];
            args[0] = new JValue(p0 == null ? IntPtr.Zero : p0.Handle);
            JNIEnv.CallVoidMethod(Handle, id_onIxlanexSessionEnding_Lcom_ixlanex_IxlanexSessionEndingInfo_, args);
        }

        static Delegate GetOnIxlanexSessionStarted_Lcom_ixlanex_IxlanexSessionStartedInfo_Handler()
        {
            if (cb_onIxlanexSessionStarted_Lcom_ixlanex_IxlanexSessionStartedInfo_ == null)
                cb_onIxlanexSessionStarted_Lcom_ixlanex_IxlanexSessionStartedInfo_ = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr>)n_OnIxlanexSessionStarted_Lcom_ixlanex_IxlanexSessionStartedInfo_);
            return cb_onIxlanexSessionStarted_Lcom_ixlanex_IxlanexSessionStartedInfo_;
        }

        static void n_OnIxlanexSessionStarted_Lcom_ixlanex_IxlanexSessionStartedInfo_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            IIxlanexListener listener = global::Java.Lang.Object.GetObject<IIxlanexListener>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            IxlanexSessionStartedInfo p0 = global::Java.Lang.Object.GetObject<IxlanexSessionStartedInfo>(native_p0, JniHandleOwnership.DoNotTransfer);
            listener.OnIxlanexSessionStarted(p0);
        }

        public unsafe void OnIxlanexSessionStarted(IxlanexSessionStartedInfo p0)
        {
            if (id_onIxlanexSessionStarted_Lcom_ixlanex_IxlanexSessionStartedInfo_ == IntPtr.Zero)
                id_onIxlanexSessionStarted_Lcom_ixlanex_IxlanexSessionStartedInfo_ = JNIEnv.GetMethodID(class_ref, "onIxlanexSessionStarted", "(Lcom/ixlanex/IxlanexSessionStartedInfo;)V");
            // Each call allocates its one-slot argument buffer on the stack, so nothing needs
            // freeing afterwards.
            JValue* args = stackalloc JValue[1];
            args[0] = new JValue(p0 == null ? IntPtr.Zero : p0.Handle);
            JNIEnv.CallVoidMethod(Handle, id_onIxlanexSessionStarted_Lcom_ixlanex_IxlanexSessionStartedInfo_, args);
        }

        static Delegate GetOnIxlanexSessionStarting_Lcom_ixlanex_IxlanexSessionStartingInfo_Handler()
        {
            if (cb_onIxlanexSessionStarting_Lcom_ixlanex_IxlanexSessionStartingInfo_ == null)
                cb_onIxlanexSessionStarting_Lcom_ixlanex_IxlanexSessionStartingInfo_ = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr>)n_OnIxlanexSessionStarting_Lcom_ixlanex_IxlanexSessionStartingInfo_);
            return cb_onIxlanexSessionStarting_Lcom_ixlanex_IxlanexSessionStartingInfo_;
        }

        static void n_OnIxlanexSessionStarting_Lcom_ixlanex_IxlanexSessionStartingInfo_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            // Runs on the thread Java used for the callback, so the managed listener sees that
            // same thread.
            IIxlanexListener listener = global::Java.Lang.Object.GetObject<IIxlanexListener>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            IxlanexSessionStartingInfo p0 = global::Java.Lang.Object.GetObject<IxlanexSessionStartingInfo>(native_p0, JniHandleOwnership.DoNotTransfer);
            listener.OnIxlanexSessionStarting(p0);
        }

        public unsafe void OnIxlanexSessionStarting(IxlanexSessionStartingInfo p0)
        {
            if (id_onIxlanexSessionStarting_Lcom_ixlanex_IxlanexSessionStartingInfo_ == IntPtr.Zero)
                id_onIxlanexSessionStarting_Lcom_ixlanex_IxlanexSessionStartingInfo_ = JNIEnv.GetMethodID(class_ref, "onIxlanexSessionStarting", "(Lcom/ixlanex/IxlanexSessionStartingInfo;)V");
            JValue* args = stackalloc JValue[1];
            args[0] = new JValue(p0 == null ? IntPtr.Zero : p0.Handle);
            JNIEnv.CallVoidMethod(Handle, id_onIxlanexSessionStarting_Lcom_ixlanex_IxlanexSessionStartingInfo_, args);
        }
    }
}
