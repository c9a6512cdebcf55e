/*
 * Wraps the Java class ob/ixlanex/ObTester so managed code can create an instance and call its
 * static test method, which returns a Java string converted to a managed one. A static
 * JniPeerMembers built from the class name resolves the JNI class and method IDs that the
 * constructor and Test use. Those IDs are looked up by strings of the form name.signature.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace OB.Ixlanex
{
    // Metadata.xml XPath class reference: path="/api/package[@name='ob.ixlanex']/class[@name='ObTester']"
    [Register("ob/ixlanex/ObTester", DoNotGenerateAcw = true)]
    public class ObTester : global::Java.Lang.Object
    {
        internal static readonly JniPeerMembers _members = new XAPeerMembers ("ob/ixlanex/ObTester", typeof (ObTester));

        internal static IntPtr class_ref {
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
            get {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        protected override global::System.Type ThresholdType {
            get {
                return _members.ManagedPeerType;
            }
        }

        /// <summary>
        /// Binds to an existing Java reference instead of creating one; transfer tells the base
        /// class whether to take ownership of that reference or leave it with the caller.
        /// </summary>
        protected ObTester (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        // Metadata.xml XPath constructor reference: path="/api/package[@name='ob.ixlanex']/class[@name='ObTester']/constructor[@name='ObTester' and count(parameter)=0]"
        [Register (".ctor", "()V", "")]
        public unsafe ObTester () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // A non-zero handle means a Java object is already bound to this peer, so creating
            // another here would leave two Java objects behind one managed object.
            if (Handle != IntPtr.Zero)
                return;
            try {
                // The runtime type is passed so that a managed subclass gets its own Java
                // counterpart. The returned local reference is taken over by SetHandle before
                // FinishCreateInstance runs the ()V constructor on it.
                var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
                SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance ("()V", this, null);
            } finally {
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='ob.ixlanex']/class[@name='ObTester']/method[@name='test' and count(parameter)=0]"
        [Register ("test", "()Ljava/lang/String;", "")]
        public static unsafe string Test ()
        {
            try {
                var __rm = _members.StaticMethods.InvokeObjectMethod ("test.()Ljava/lang/String;", null);
                // GetString with TransferLocalRef turns the returned Java string into a managed
                // string and releases its local reference, so nothing is left to delete.
                return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
            }
        }
    }
}
