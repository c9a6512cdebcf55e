/*
 * Exposes the Java class com/ixlanex/Ixlanex as a sealed class of static wrappers, each forwarding
 * to the matching static Java method through the shared _members lookup, keyed by method name plus
 * JNI signature. Arguments, when there are any, are packed into a stack-allocated JniArgumentValue
 * buffer. String and map arguments become JNI local references that a finally block releases once
 * the call returns or throws. Start tags the SDK type before calling the Java start method. Five
 * instance events share one listener implementor, which is created and registered through
 * AddIxlanexListener on the first subscription and passed to RemoveIxlanexListener when it reports
 * itself empty.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace RenmeZa.Android
{
    // Metadata.xml XPath class reference: path="/api/package[@name='com.ixlanex']/class[@name='Ixlanex']"
    [global::Android.Runtime.Register ("com/ixlanex/Ixlanex", DoNotGenerateAcw=true)]
    public sealed class Ixlanex : global::Java.Lang.Object
    {
        /// <summary>
        /// Single static binding to the Java class. It resolves the JNI class reference and the
        /// method IDs that every wrapper below names by strings such as "upload.()V". A misspelled
        /// string is only noticed when that method is first invoked.
        /// </summary>
        internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/ixlanex/Ixlanex", typeof (Ixlanex));

        /// <summary>
        /// Raw JNI class handle held by _members; the handle is owned there, so callers must not
        /// delete it.
        /// </summary>
        internal static IntPtr class_ref {
            get {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        /// <summary>
        /// Returning the shared static _members lets the base Java.Lang.Object use the same class
        /// and method lookup as the static wrappers.
        /// </summary>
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

        /// <summary>
        /// Always typeof(Ixlanex), the type given to _members above; because the class is sealed,
        /// no instance can have a more derived managed type.
        /// </summary>
        protected override global::System.Type ThresholdType {
            get {
                return _members.ManagedPeerType;
            }
        }

        /// <summary>
        /// Wraps an existing Java reference, with transfer deciding whether this object takes
        /// ownership of it. Being internal, it is the only way to obtain an instance, which the
        /// instance events below require.
        /// </summary>
        internal Ixlanex (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        public static void Start(string apiKey)
        {
            // The tag "xa" is sent before start runs; if AppendSDKType throws, the Java start is
            // never called.
            AppendSDKType("xa");
            OriginalStart(apiKey);
        }
        /// <summary>
        /// Weak reference to the one IIxlanexListenerImplementor shared by all five events. Being
        /// weak, it does not keep the implementor alive on its own; EventHelper makes a new one
        /// through __CreateIIxlanexListenerImplementor when it finds none alive.
        /// </summary>
        WeakReference weak_implementor_AddIxlanexListener;

        public event EventHandler<IxlanexScreenDetectedEventArgs> IxlanexScreenDetected {
            add {
                // EventHelper reuses the live implementor or creates one and registers it once
                // through AddIxlanexListener, then adds value to its screen-detected handler. A
                // later subscription to any of the five events reuses that implementor, so there
                // is no second registration while it lives.
                global::Java.Interop.EventHelper.AddEventHandler<global::RenmeZa.Android.IIxlanexListener, global::RenmeZa.Android.IIxlanexListenerImplementor> (
                        ref weak_implementor_AddIxlanexListener,
                        __CreateIIxlanexListenerImplementor,
                        AddIxlanexListener,
                        __h => __h.OnIxlanexScreenDetectedHandler += value);
            }
            remove {
                // Removes value from the implementor. Only when
                // IIxlanexListenerImplementor.__IsEmpty reports it empty is the implementor passed
                // to RemoveIxlanexListener, so other events keep their listener while any handler
                // remains.
                global::Java.Interop.EventHelper.RemoveEventHandler<global::RenmeZa.Android.IIxlanexListener, global::RenmeZa.Android.IIxlanexListenerImplementor>(
                        ref weak_implementor_AddIxlanexListener,
                        global::RenmeZa.Android.IIxlanexListenerImplementor.__IsEmpty,
                        __v => RemoveIxlanexListener (__v),
                        __h => __h.OnIxlanexScreenDetectedHandler -= value);
            }
        }

        public event EventHandler<IxlanexSessionEndedEventArgs> IxlanexSessionEnded {
            add {
                // Same shared implementor as IxlanexScreenDetected; only the handler slot that
                // value is added to differs.
                global::Java.Interop.EventHelper.AddEventHandler<global::RenmeZa.Android.IIxlanexListener, global::RenmeZa.Android.IIxlanexListenerImplementor> (
                        ref weak_implementor_AddIxlanexListener,
                        __CreateIIxlanexListenerImplementor,
                        AddIxlanexListener,
                        __h => __h.OnIxlanexSessionEndedHandler += value);
            }
            remove {
                // Removing the last session-ended handler unregisters the listener only if the
                // other four slots are also empty.
                global::Java.Interop.EventHelper.RemoveEventHandler<global::RenmeZa.Android.IIxlanexListener, global::RenmeZa.Android.IIxlanexListenerImplementor>(
                        ref weak_implementor_AddIxlanexListener,
                        global::RenmeZa.Android.IIxlanexListenerImplementor.__IsEmpty,
                        __v => RemoveIxlanexListener (__v),
                        __h => __h.OnIxlanexSessionEndedHandler -= value);
            }
        }

        public event EventHandler<IxlanexSessionEndingEventArgs> IxlanexSessionEnding {
            add {
                // Adds to the session-ending slot of the shared implementor, registering it first
                // if none is alive.
                global::Java.Interop.EventHelper.AddEventHandler<global::RenmeZa.Android.IIxlanexListener, global::RenmeZa.Android.IIxlanexListenerImplementor> (
                        ref weak_implementor_AddIxlanexListener,
                        __CreateIIxlanexListenerImplementor,
                        AddIxlanexListener,
                        __h => __h.OnIxlanexSessionEndingHandler += value);
            }
            remove {
                global::Java.Interop.EventHelper.RemoveEventHandler<global::RenmeZa.Android.IIxlanexListener, global::RenmeZa.Android.IIxlanexListenerImplementor>(
                        ref weak_implementor_AddIxlanexListener,
                        global::RenmeZa.Android.IIxlanexListenerImplementor.__IsEmpty,
                        __v => RemoveIxlanexListener (__v),
                        __h => __h.OnIxlanexSessionEndingHandler -= value);
            }
        }

        /// <summary>
        /// Session-started subscribers share the implementor and registration with the other four
        /// events.
        /// </summary>
        public event EventHandler<IxlanexSessionStartedEventArgs> IxlanexSessionStarted {
            add {
                global::Java.Interop.EventHelper.AddEventHandler<global::RenmeZa.Android.IIxlanexListener, global::RenmeZa.Android.IIxlanexListenerImplementor> (
                        ref weak_implementor_AddIxlanexListener,
                        __CreateIIxlanexListenerImplementor,
                        AddIxlanexListener,
                        __h => __h.OnIxlanexSessionStartedHandler += value);
            }
            remove {
                // Same removal rule as the other events: unregistration waits until __IsEmpty
                // reports that no handler of any event is left.
                global::Java.Interop.EventHelper.RemoveEventHandler<global::RenmeZa.Android.IIxlanexListener, global::RenmeZa.Android.IIxlanexListenerImplementor>(
                        ref weak_implementor_AddIxlanexListener,
                        global::RenmeZa.Android.IIxlanexListenerImplementor.__IsEmpty,
                        __v => RemoveIxlanexListener (__v),
                        __h => __h.OnIxlanexSessionStartedHandler -= value);
            }
        }

        public event EventHandler<IxlanexSessionStartingEventArgs> IxlanexSessionStarting {
            add {
                // Session-starting subscriptions create and register the implementor only when no
                // live one exists.
                global::Java.Interop.EventHelper.AddEventHandler<global::RenmeZa.Android.IIxlanexListener, global::RenmeZa.Android.IIxlanexListenerImplementor> (
                        ref weak_implementor_AddIxlanexListener,
                        __CreateIIxlanexListenerImplementor,
                        AddIxlanexListener,
                        __h => __h.OnIxlanexSessionStartingHandler += value);
            }
            remove {
                global::Java.Interop.EventHelper.RemoveEventHandler<global::RenmeZa.Android.IIxlanexListener, global::RenmeZa.Android.IIxlanexListenerImplementor>(
                        ref weak_implementor_AddIxlanexListener,
                        global::RenmeZa.Android.IIxlanexListenerImplementor.__IsEmpty,
                        __v => RemoveIxlanexListener (__v),
                        __h => __h.OnIxlanexSessionStartingHandler -= value);
            }
        }

        IIxlanexListenerImplementor __CreateIIxlanexListenerImplementor ()
        {
            // Called by EventHelper only when no live implementor exists; this instance is handed
            // to the new implementor's constructor.
            return new IIxlanexListenerImplementor (this);
        }
        /// <summary>
        /// Static property over a Java getter and setter pair. Reading calls getOptOutStatus and
        /// returns its boolean as is; writing sends value as the single Z argument of
        /// setOptOutStatus. Nothing is cached, so every read goes to Java.
        /// </summary>
        public static unsafe bool OptOutStatus {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.ixlanex']/class[@name='Ixlanex']/method[@name='getOptOutStatus' and count(parameter)=0]"
            [Register ("getOptOutStatus", "()Z", "GetGetOptOutStatusHandler")]
            get {
                try {
                    // The JNI boolean comes back already converted to bool, so there is no
                    // reference to release.
                    var __rm = _members.StaticMethods.InvokeBooleanMethod ("getOptOutStatus.()Z", null);
                    return __rm;
                } finally {
                }
            }
            // Metadata.xml XPath method reference: path="/api/package[@name='com.ixlanex']/class[@name='Ixlanex']/method[@name='setOptOutStatus' and count(parameter)=1 and parameter[1][@type='boolean']]"
            [Register ("setOptOutStatus", "(Z)V", "GetSetOptOutStatus_ZHandler")]
            set {
                try {
                    // One-slot stack buffer that lives only for this call; JNI reads the arguments
                    // by position.
                    JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                    __args [0] = new JniArgumentValue (value);
                    _members.StaticMethods.InvokeVoidMethod ("setOptOutStatus.(Z)V", __args);
                } finally {
                }
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.ixlanex']/class[@name='Ixlanex']/method[@name='addIxlanexListener' and count(parameter)=1 and parameter[1][@type='com.ixlanex.IxlanexListener']]"
        [Register ("addIxlanexListener", "(Lcom/ixlanex/IxlanexListener;)V", "")]
        public static unsafe void AddIxlanexListener (global::RenmeZa.Android.IIxlanexListener p0)
        {
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                // A null listener goes as a zero handle, a Java null. Any other p0 is cast to
                // Java.Lang.Object for its handle, so an IIxlanexListener not derived from
                // Java.Lang.Object throws InvalidCastException before Java is called. The handle
                // is borrowed, not a new reference, so nothing is deleted afterwards.
                __args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
                _members.StaticMethods.InvokeVoidMethod ("addIxlanexListener.(Lcom/ixlanex/IxlanexListener;)V", __args);
            } finally {
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.ixlanex']/class[@name='Ixlanex']/method[@name='addEvent' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
        [Register ("addEvent", "(Ljava/lang/String;)V", "")]
        public static unsafe void AddEvent (string p0)
        {
            // The string becomes a new local reference before the try. The finally deletes it
            // whether or not the Java call throws, which keeps repeated calls from filling the
            // bounded JNI local-reference table.
            IntPtr native_p0 = JNIEnv.NewString (p0);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (native_p0);
                _members.StaticMethods.InvokeVoidMethod ("addEvent.(Ljava/lang/String;)V", __args);
            } finally {
                JNIEnv.DeleteLocalRef (native_p0);
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.ixlanex']/class[@name='Ixlanex']/method[@name='addEvent' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.util.Map']]"
        [Register ("addEvent", "(Ljava/lang/String;Ljava/util/Map;)V", "")]
        public static unsafe void AddEvent (string p0, IDictionary<string, Java.Lang.Object> p1)
        {
            IntPtr native_p0 = JNIEnv.NewString (p0);
            // The dictionary is turned into a local reference to a java.util.Map; like native_p0,
            // it is owned by this method.
            IntPtr native_p1 = global::Android.Runtime.JavaDictionary<string, Java.Lang.Object>.ToLocalJniHandle (p1);
            try {
                // Slots follow the signature (String, Map): slot 0 holds the string and slot 1 the
                // map.
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                __args [0] = new JniArgumentValue (native_p0);
                __args [1] = new JniArgumentValue (native_p1);
                _members.StaticMethods.InvokeVoidMethod ("addEvent.(Ljava/lang/String;Ljava/util/Map;)V", __args);
            } finally {
                // Both local references are deleted even when the call throws; deleting them ends
                // only this method's hold on the objects.
                JNIEnv.DeleteLocalRef (native_p0);
                JNIEnv.DeleteLocalRef (native_p1);
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.ixlanex']/class[@name='Ixlanex']/method[@name='addScreenAction' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
        [Register ("addScreenAction", "(Ljava/lang/String;)V", "")]
        public static unsafe void AddScreenAction (string p0)
        {
            // Same string handling as AddEvent(string): a local reference is created before the
            // call and deleted in the finally.
            IntPtr native_p0 = JNIEnv.NewString (p0);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (native_p0);
                _members.StaticMethods.InvokeVoidMethod ("addScreenAction.(Ljava/lang/String;)V", __args);
            } finally {
                JNIEnv.DeleteLocalRef (native_p0);
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.ixlanex']/class[@name='Ixlanex']/method[@name='appendSDKType' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
        [Register ("appendSDKType", "(Ljava/lang/String;)V", "")]
        public static unsafe void AppendSDKType (string p0)
        {
            // Start calls this with "xa" just before the Java start. The string travels as a
            // temporary local reference like every other string argument.
            IntPtr native_p0 = JNIEnv.NewString (p0);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (native_p0);
                _members.StaticMethods.InvokeVoidMethod ("appendSDKType.(Ljava/lang/String;)V", __args);
            } finally {
                JNIEnv.DeleteLocalRef (native_p0);
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.ixlanex']/class[@name='Ixlanex']/method[@name='deleteCurrentUserData' and count(parameter)=0]"
        [Register ("deleteCurrentUserData", "()Z", "")]
        public static unsafe bool DeleteCurrentUserData ()
        {
            try {
                // Returns the Java boolean unchanged; the wrapper adds no check or retry.
                var __rm = _members.StaticMethods.InvokeBooleanMethod ("deleteCurrentUserData.()Z", null);
                return __rm;
            } finally {
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.ixlanex']/class[@name='Ixlanex']/method[@name='finishSession' and count(parameter)=2 and parameter[1][@type='boolean'] and parameter[2][@type='boolean']]"
        [Register ("finishSession", "(ZZ)V", "")]
        public static unsafe void FinishSession (bool p0, bool p1)
        {
            try {
                // The two booleans fill the (ZZ) signature in order, p0 first and p1 second.
                // Swapping them would change their meaning on the Java side without raising any
                // error.
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                __args [0] = new JniArgumentValue (p0);
                __args [1] = new JniArgumentValue (p1);
                _members.StaticMethods.InvokeVoidMethod ("finishSession.(ZZ)V", __args);
            } finally {
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.ixlanex']/class[@name='Ixlanex']/method[@name='forceNewSession' and count(parameter)=0]"
        [Register ("forceNewSession", "()V", "")]
        public static unsafe void ForceNewSession ()
        {
            try {
                // There are no parameters, so null stands in for the argument buffer.
                _members.StaticMethods.InvokeVoidMethod ("forceNewSession.()V", null);
            } finally {
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.ixlanex']/class[@name='Ixlanex']/method[@name='generate3rdPartyId' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='boolean']]"
        [Register ("generate3rdPartyId", "(Ljava/lang/String;Z)Ljava/lang/String;", "")]
        public static unsafe string Generate3rdPartyId (string p0, bool p1)
        {
            IntPtr native_p0 = JNIEnv.NewString (p0);
            try {
                // Slots follow (String, boolean): the string's local reference first, then the
                // flag p1.
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                __args [0] = new JniArgumentValue (native_p0);
                __args [1] = new JniArgumentValue (p1);
                var __rm = _members.StaticMethods.InvokeObjectMethod ("generate3rdPartyId.(Ljava/lang/String;Z)Ljava/lang/String;", __args);
                // The returned string arrives as a local reference, and GetString with
                // TransferLocalRef releases it after converting, so only native_p0 is left for the
                // finally.
                return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
                JNIEnv.DeleteLocalRef (native_p0);
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.ixlanex']/class[@name='Ixlanex']/method[@name='installJavascriptInterface' and count(parameter)=1 and parameter[1][@type='android.webkit.WebView']]"
        [Register ("installJavascriptInterface", "(Landroid/webkit/WebView;)V", "")]
        public static unsafe void InstallJavascriptInterface (global::Android.Webkit.WebView p0)
        {
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                // The WebView is passed by its existing handle, so nothing is released afterwards;
                // null goes as a Java null.
                __args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
                _members.StaticMethods.InvokeVoidMethod ("installJavascriptInterface.(Landroid/webkit/WebView;)V", __args);
            } finally {
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.ixlanex']/class[@name='Ixlanex']/method[@name='markViewAsSensitive' and count(parameter)=1 and parameter[1][@type='android.view.View']]"
        [Register ("markViewAsSensitive", "(Landroid/view/View;)V", "")]
        public static unsafe void MarkViewAsSensitive (global::Android.Views.View p0)
        {
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                // Views are passed by borrowed handle; a null view becomes a Java null rather than
                // an exception.
                __args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
                _members.StaticMethods.InvokeVoidMethod ("markViewAsSensitive.(Landroid/view/View;)V", __args);
            } finally {
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.ixlanex']/class[@name='Ixlanex']/method[@name='markViewAsSensitiveById' and count(parameter)=1 and parameter[1][@type='int']]"
        [Register ("markViewAsSensitiveById", "(I)V", "")]
        public static unsafe void MarkViewAsSensitiveById (int p0)
        {
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (p0);
                _members.StaticMethods.InvokeVoidMethod ("markViewAsSensitiveById.(I)V", __args);
            } finally {
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.ixlanex']/class[@name='Ixlanex']/method[@name='pause' and count(parameter)=0]"
        [Register ("pause", "()V", "")]
        public static unsafe void Pause ()
        {
            try {
                // Forwards straight to the Java pause with no arguments; the wrapper keeps no
                // paused state of its own.
                _members.StaticMethods.InvokeVoidMethod ("pause.()V", null);
            } finally {
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.ixlanex']/class[@name='Ixlanex']/method[@name='removeIxlanexListener' and count(parameter)=1 and parameter[1][@type='com.ixlanex.IxlanexListener']]"
        [Register ("removeIxlanexListener", "(Lcom/ixlanex/IxlanexListener;)V", "")]
        public static unsafe void RemoveIxlanexListener (global::RenmeZa.Android.IIxlanexListener p0)
        {
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                // The event remove accessors call this with the implementor they registered
                // through AddIxlanexListener. As there, null becomes a Java null and a listener
                // not derived from Java.Lang.Object fails the cast.
                __args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
                _members.StaticMethods.InvokeVoidMethod ("removeIxlanexListener.(Lcom/ixlanex/IxlanexListener;)V", __args);
            } finally {
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.ixlanex']/class[@name='Ixlanex']/method[@name='resume' and count(parameter)=0]"
        [Register ("resume", "()V", "")]
        public static unsafe void Resume ()
        {
            try {
                // Counterpart of Pause, also forwarded with no arguments and no local state.
                _members.StaticMethods.InvokeVoidMethod ("resume.()V", null);
            } finally {
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.ixlanex']/class[@name='Ixlanex']/method[@name='set3rdPartyId' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='boolean']]"
        [Register ("set3rdPartyId", "(Ljava/lang/String;Ljava/lang/String;Z)V", "")]
        public static unsafe void Set3rdPartyId (string p0, string p1, bool p2)
        {
            // Two strings give two local references, both created before the try and both deleted
            // in the finally.
            IntPtr native_p0 = JNIEnv.NewString (p0);
            IntPtr native_p1 = JNIEnv.NewString (p1);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [3];
                __args [0] = new JniArgumentValue (native_p0);
                __args [1] = new JniArgumentValue (native_p1);
                // Slot order follows (String, String, boolean): p0, then p1, then the flag p2.
                __args [2] = new JniArgumentValue (p2);
                _members.StaticMethods.InvokeVoidMethod ("set3rdPartyId.(Ljava/lang/String;Ljava/lang/String;Z)V", __args);
            } finally {
                JNIEnv.DeleteLocalRef (native_p0);
                JNIEnv.DeleteLocalRef (native_p1);
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.ixlanex']/class[@name='Ixlanex']/method[@name='setDebugToLogcat' and count(parameter)=1 and parameter[1][@type='boolean']]"
        [Register ("setDebugToLogcat", "(Z)V", "")]
        public static unsafe void SetDebugToLogcat (bool p0)
        {
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                // The bool is stored in the JNI Z slot.
                __args [0] = new JniArgumentValue (p0);
                _members.StaticMethods.InvokeVoidMethod ("setDebugToLogcat.(Z)V", __args);
            } finally {
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.ixlanex']/class[@name='Ixlanex']/method[@name='setLocation' and count(parameter)=4 and parameter[1][@type='double'] and parameter[2][@type='double'] and parameter[3][@type='float'] and parameter[4][@type='float']]"
        [Register ("setLocation", "(DDFF)V", "")]
        public static unsafe void SetLocation (double p0, double p1, float p2, float p3)
        {
            try {
                // The (DDFF) signature puts the doubles p0 and p1 first, then the floats p2 and
                // p3. The JniArgumentValue overload is chosen from each parameter's C# type, which
                // is why p2 and p3 are declared float.
                JniArgumentValue* __args = stackalloc JniArgumentValue [4];
                __args [0] = new JniArgumentValue (p0);
                __args [1] = new JniArgumentValue (p1);
                __args [2] = new JniArgumentValue (p2);
                __args [3] = new JniArgumentValue (p3);
                _members.StaticMethods.InvokeVoidMethod ("setLocation.(DDFF)V", __args);
            } finally {
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.ixlanex']/class[@name='Ixlanex']/method[@name='setLocationDescription' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
        [Register ("setLocationDescription", "(Ljava/lang/String;)V", "")]
        public static unsafe void SetLocationDescription (string p0)
        {
            // The description string gets the same create-before and delete-in-finally handling as
            // the other string arguments.
            IntPtr native_p0 = JNIEnv.NewString (p0);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (native_p0);
                _members.StaticMethods.InvokeVoidMethod ("setLocationDescription.(Ljava/lang/String;)V", __args);
            } finally {
                JNIEnv.DeleteLocalRef (native_p0);
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.ixlanex']/class[@name='Ixlanex']/method[@name='setSkipStartValidation' and count(parameter)=1 and parameter[1][@type='boolean']]"
        [Register ("setSkipStartValidation", "(Z)V", "")]
        public static unsafe void SetSkipStartValidation (bool p0)
        {
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (p0);
                // Forwards p0 unchanged; this wrapper does not order this call against Start.
                _members.StaticMethods.InvokeVoidMethod ("setSkipStartValidation.(Z)V", __args);
            } finally {
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.ixlanex']/class[@name='Ixlanex']/method[@name='setUserId' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
        [Register ("setUserId", "(Ljava/lang/String;)V", "")]
        public static unsafe void SetUserId (string p0)
        {
            // The user id string is wrapped in a local reference that is released after setUserId
            // returns or throws.
            IntPtr native_p0 = JNIEnv.NewString (p0);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (native_p0);
                _members.StaticMethods.InvokeVoidMethod ("setUserId.(Ljava/lang/String;)V", __args);
            } finally {
                JNIEnv.DeleteLocalRef (native_p0);
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.ixlanex']/class[@name='Ixlanex']/method[@name='start' and count(parameter)=0]"
        [Register ("start", "()V", "")]
        internal static unsafe void OriginalStart ()
        {
            // Internal, so callers outside the assembly reach the Java start only through
            // Start(string), which also tags the SDK type.
            try {
                _members.StaticMethods.InvokeVoidMethod ("start.()V", null);
            } finally {
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.ixlanex']/class[@name='Ixlanex']/method[@name='start' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
        [Register ("start", "(Ljava/lang/String;)V", "")]
        internal static unsafe void OriginalStart (string p0)
        {
            // Target of Start: the apiKey it passes down is wrapped in a local reference and
            // released after start returns or throws.
            IntPtr native_p0 = JNIEnv.NewString (p0);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (native_p0);
                _members.StaticMethods.InvokeVoidMethod ("start.(Ljava/lang/String;)V", __args);
            } finally {
                JNIEnv.DeleteLocalRef (native_p0);
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.ixlanex']/class[@name='Ixlanex']/method[@name='startScreen' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
        [Register ("startScreen", "(Ljava/lang/String;)V", "")]
        public static unsafe void StartScreen (string p0)
        {
            // The screen name becomes a temporary local reference, deleted in the finally like the
            // other string arguments.
            IntPtr native_p0 = JNIEnv.NewString (p0);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (native_p0);
                _members.StaticMethods.InvokeVoidMethod ("startScreen.(Ljava/lang/String;)V", __args);
            } finally {
                JNIEnv.DeleteLocalRef (native_p0);
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.ixlanex']/class[@name='Ixlanex']/method[@name='stop' and count(parameter)=0]"
        [Register ("stop", "()V", "")]
        public static unsafe void Stop ()
        {
            try {
                // Forwards to the Java stop with no arguments.
                _members.StaticMethods.InvokeVoidMethod ("stop.()V", null);
            } finally {
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.ixlanex']/class[@name='Ixlanex']/method[@name='stopAndUpload' and count(parameter)=0]"
        [Obsolete ("deprecated")]
        [Register ("stopAndUpload", "()V", "")]
        public static unsafe void StopAndUpload ()
        {
            try {
                // Kept callable but marked Obsolete. It forwards to stopAndUpload with no
                // arguments, just as Stop and Upload do separately.
                _members.StaticMethods.InvokeVoidMethod ("stopAndUpload.()V", null);
            } finally {
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.ixlanex']/class[@name='Ixlanex']/method[@name='unmarkViewAsSensitive' and count(parameter)=1 and parameter[1][@type='android.view.View']]"
        [Register ("unmarkViewAsSensitive", "(Landroid/view/View;)V", "")]
        public static unsafe void UnmarkViewAsSensitive (global::Android.Views.View p0)
        {
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                // Same borrowed-handle passing as MarkViewAsSensitive, with null becoming a Java
                // null.
                __args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
                _members.StaticMethods.InvokeVoidMethod ("unmarkViewAsSensitive.(Landroid/view/View;)V", __args);
            } finally {
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.ixlanex']/class[@name='Ixlanex']/method[@name='unmarkViewAsSensitiveById' and count(parameter)=1 and parameter[1][@type='int']]"
        [Register ("unmarkViewAsSensitiveById", "(I)V", "")]
        public static unsafe void UnmarkViewAsSensitiveById (int p0)
        {
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (p0);
                _members.StaticMethods.InvokeVoidMethod ("unmarkViewAsSensitiveById.(I)V", __args);
            } finally {
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.ixlanex']/class[@name='Ixlanex']/method[@name='upload' and count(parameter)=0]"
        [Register ("upload", "()V", "")]
        public static unsafe void Upload ()
        {
            try {
                // Forwards to the Java upload with no arguments and returns nothing, so the
                // wrapper reports no outcome of its own.
                _members.StaticMethods.InvokeVoidMethod ("upload.()V", null);
            } finally {
            }
        }

    }
}
