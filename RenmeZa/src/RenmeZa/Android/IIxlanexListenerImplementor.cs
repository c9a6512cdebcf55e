/*
 * Turns Java listener callbacks into .NET events. The Java library calls the five interface
 * methods on this object. Each method reads the matching handler field and, when one is set,
 * raises it with the sender given at construction and a new EventArgs wrapping the info object.
 * Code that adds or removes handlers works directly on the public fields, and __IsEmpty reports
 * when none is left.
 */
using System;
using System.Runtime.CompilerServices;
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Java.Interop;

namespace RenmeZa.Android {
	/// <summary>
	/// Java class that the runtime generates for this managed type, so the Java library can hold
	/// and call it as a IxlanexListener.
	/// </summary>
	[global::Android.Runtime.Register ("mono/com/ixlanex/IxlanexListenerImplementor")]
	sealed class IIxlanexListenerImplementor : global::Java.Lang.Object, global::RenmeZa.Android.IIxlanexListener {
		/// <summary>
		/// Passed as the sender of every event raised here; it can be any object, including null.
		/// </summary>
		object sender;

		public EventHandler<IxlanexSessionEndedEventArgs> OnIxlanexSessionEndedHandler;
		public EventHandler<IxlanexSessionEndingEventArgs> OnIxlanexSessionEndingHandler;
		public EventHandler<IxlanexSessionStartedEventArgs> OnIxlanexSessionStartedHandler;
		public EventHandler<IxlanexSessionStartingEventArgs> OnIxlanexSessionStartingHandler;
		public EventHandler<IxlanexScreenDetectedEventArgs> OnIxlanexScreenDetectedHandler;

		/// <summary>
		/// True only when all five handler fields are null, for example after the last handler has
		/// been removed from each one.
		/// </summary>
		internal static bool __IsEmpty (IIxlanexListenerImplementor value)
		{
			return value.OnIxlanexSessionEndedHandler == null &&
				value.OnIxlanexSessionEndingHandler == null &&
				value.OnIxlanexSessionStartedHandler == null && 
				value.OnIxlanexSessionStartingHandler == null && 
				value.OnIxlanexScreenDetectedHandler == null;
		}

		/// <summary>
		/// The Java object is created before the constructor body runs, and FinishCreateInstance
		/// then runs its no-argument constructor on that handle.
		/// </summary>
		public IIxlanexListenerImplementor (object sender)
			: base (
				global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/ixlanex/IxlanexListenerImplementor", "()V"),
				JniHandleOwnership.TransferLocalRef)
		{
			global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
			this.sender = sender;
		}

		public void OnIxlanexSessionEnded (global::RenmeZa.Android.IxlanexSessionEndedInfo p0)
		{
			// The handler is copied to a local first, so a handler removed on another thread
			// between the check and the call cannot turn into a null call. The EventArgs object is
			// only built when someone is listening.
			EventHandler<IxlanexSessionEndedEventArgs> handler = this.OnIxlanexSessionEndedHandler;
			if (handler != null)
				handler (this.sender, new IxlanexSessionEndedEventArgs (p0));
		}

		public void OnIxlanexSessionEnding (global::RenmeZa.Android.IxlanexSessionEndingInfo p0)
		{
			EventHandler<IxlanexSessionEndingEventArgs> handler = this.OnIxlanexSessionEndingHandler;
			if (handler != null)
				handler (this.sender, new IxlanexSessionEndingEventArgs (p0));
		}

		public void OnIxlanexSessionStarted (global::RenmeZa.Android.IxlanexSessionStartedInfo p0)
		{
			EventHandler<IxlanexSessionStartedEventArgs> handler = this.OnIxlanexSessionStartedHandler;
			if (handler != null)
				handler (this.sender, new IxlanexSessionStartedEventArgs (p0));
		}

		public void OnIxlanexSessionStarting (global::RenmeZa.Android.IxlanexSessionStartingInfo p0)
		{
			EventHandler<IxlanexSessionStartingEventArgs> handler = this.OnIxlanexSessionStartingHandler;
			if (handler != null)
				handler (this.sender, new IxlanexSessionStartingEventArgs (p0));
		}
		
		public void OnIxlanexScreenDetected (global::RenmeZa.Android.IxlanexScreenDetectedInfo p0)
		{
			EventHandler<IxlanexScreenDetectedEventArgs> handler = this.OnIxlanexScreenDetectedHandler;
			if (handler != null)
				handler (this.sender, new IxlanexScreenDetectedEventArgs (p0));
		}
	}
}
