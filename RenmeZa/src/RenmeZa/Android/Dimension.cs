/*
 * Gives managed code a peer for a Java object holding an integer width and height, and lets
 * managed subclasses override both values. Managed reads and writes of Width and Height go to the
 * Java getters and setters through _members, keyed by method name and JNI signature. Calls in the
 * other direction go through the handler methods named in the Register attributes. Each handler
 * returns a cached delegate to an n_ method, which finds the managed peer for the Java object and
 * reads or writes the virtual property, so a managed override answers Java callers. Both public
 * constructors create the Java object, bind its handle and only then run the Java constructor.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace RenmeZa.Android
{
    /// <summary>
    /// Managed peer for the Java class com/ixlanex/Dimension; DoNotGenerateAcw stops a Java
    /// wrapper from being generated, so the existing Java class is used as is.
    /// </summary>
    [Register("com/ixlanex/Dimension", DoNotGenerateAcw = true)]
    public class Dimension : global::Java.Lang.Object
    {
        /// <summary>
        /// Shared by all instances; it resolves the Java class and finds constructors and methods
        /// by name-and-signature strings such as "getHeight.()I".
        /// </summary>
        internal static readonly JniPeerMembers _members = new XAPeerMembers("com/ixlanex/Dimension", typeof(Dimension));

        /// <summary>
        /// Each holds the delegate for one Java method; it stays null until its handler method is
        /// first asked for it, and is reused afterwards.
        /// </summary>
        static Delegate cb_getHeight;
        static Delegate cb_setHeight_I;
        static Delegate cb_getWidth;
        static Delegate cb_setWidth_I;

        internal static IntPtr class_ref
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        public override JniPeerMembers JniPeerMembers
        {
            get { return _members; }
        }

        protected override IntPtr ThresholdClass
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        protected override Type ThresholdType
        {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Used when a managed peer is needed for a Java object that already exists; transfer says
        /// whether this wrapper takes over the given reference or leaves it with the caller.
        /// </summary>
        protected Dimension(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        [Register(".ctor", "()V", "")]
        public unsafe Dimension()
            : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            const string signature = "()V";
            // A handle is already present when this object is being created as the peer of an
            // existing Java instance; running the steps below would then create a second Java
            // object.
            if (Handle != IntPtr.Zero)
                return;

            // GetType() is used rather than typeof(Dimension), so a managed subclass gets an
            // instance of its own Java class.
            JniObjectReference reference = _members.InstanceMethods.StartCreateInstance(signature, GetType(), null);
            // The handle must be set before FinishCreateInstance, which runs the Java constructor
            // on this peer; TransferLocalRef hands ownership of the local reference to this
            // object.
            SetHandle(reference.Handle, JniHandleOwnership.TransferLocalRef);
            _members.InstanceMethods.FinishCreateInstance(signature, this, null);
        }

        [Register(".ctor", "(II)V", "")]
        public unsafe Dimension(int width, int height)
            : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            const string signature = "(II)V";
            if (Handle != IntPtr.Zero)
                return;

            JniArgumentValue* args = stackalloc JniArgumentValue[2];
            // Arguments go in signature order, so new Dimension(640, 480) puts width 640 in
            // args[0] and height 480 in args[1].
            args[0] = new JniArgumentValue(width);
            args[1] = new JniArgumentValue(height);
            JniObjectReference reference = _members.InstanceMethods.StartCreateInstance(signature, GetType(), args);
            SetHandle(reference.Handle, JniHandleOwnership.TransferLocalRef);
            _members.InstanceMethods.FinishCreateInstance(signature, this, args);
        }

        /// <summary>
        /// Named by the getter's Register attribute; the runtime calls it to get the delegate it
        /// binds to getHeight when a managed subclass overrides Height.
        /// </summary>
        static Delegate GetGetHeightHandler()
        {
            if (cb_getHeight == null)
                cb_getHeight = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, int>)n_GetHeight);
            return cb_getHeight;
        }

        /// <summary>
        /// Entry point for Java calls to getHeight on such an object. DoNotTransfer finds the
        /// managed peer without taking over the caller's reference, and reading the virtual Height
        /// returns the override's value.
        /// </summary>
        static int n_GetHeight(IntPtr jnienv, IntPtr native__this)
        {
            Dimension instance = global::Java.Lang.Object.GetObject<Dimension>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return instance.Height;
        }

        static Delegate GetSetHeight_IHandler()
        {
            if (cb_setHeight_I == null)
                cb_setHeight_I = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, int>)n_SetHeight_I);
            return cb_setHeight_I;
        }

        static void n_SetHeight_I(IntPtr jnienv, IntPtr native__this, int p0)
        {
            Dimension instance = global::Java.Lang.Object.GetObject<Dimension>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            instance.Height = p0;
        }

        public virtual unsafe int Height
        {
            [Register("getHeight", "()I", "GetGetHeightHandler")]
            get
            {
                return _members.InstanceMethods.InvokeVirtualInt32Method("getHeight.()I", this, null);
            }
            [Register("setHeight", "(I)V", "GetSetHeight_IHandler")]
            set
            {
                // One argument slot on the stack; (I)V means a single int argument and no result.
                JniArgumentValue* args = stackalloc JniArgumentValue[1];
                args[0] = new JniArgumentValue(value);
                _members.InstanceMethods.InvokeVirtualVoidMethod("setHeight.(I)V", this, args);
            }
        }

        static Delegate GetGetWidthHandler()
        {
            if (cb_getWidth == null)
                cb_getWidth = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, int>)n_GetWidth);
            return cb_getWidth;
        }

        static int n_GetWidth(IntPtr jnienv, IntPtr native__this)
        {
            Dimension instance = global::Java.Lang.Object.GetObject<Dimension>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return instance.Width;
        }

        static Delegate GetSetWidth_IHandler()
        {
            if (cb_setWidth_I == null)
                cb_setWidth_I = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, int>)n_SetWidth_I);
            return cb_setWidth_I;
        }

        static void n_SetWidth_I(IntPtr jnienv, IntPtr native__this, int p0)
        {
            Dimension instance = global::Java.Lang.Object.GetObject<Dimension>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            instance.Width = p0;
        }

        public virtual unsafe int Width
        {
            [Register("getWidth", "()I", "GetGetWidthHandler")]
            get
            {
                return _members.InstanceMethods.InvokeVirtualInt32Method("getWidth.()I", this, null);
            }
            [Register("setWidth", "(I)V", "GetSetWidth_IHandler")]
            set
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[1];
                args[0] = new JniArgumentValue(value);
                _members.InstanceMethods.InvokeVirtualVoidMethod("setWidth.(I)V", this, args);
            }
        }
    }
}
