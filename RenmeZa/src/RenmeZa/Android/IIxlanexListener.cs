using System;
using Java.Lang;

namespace RenmeZa.Android
{
    //
    // Summary:
    //     Interface definition for a callback to be invoked when a Ixlanex event is triggered.
    [global::Android.Runtime.Register("com/ixlanex/IxlanexListener", "", "RenmeZa.Android.IIxlanexListenerInvoker")]
    public interface IIxlanexListener : global::Android.Runtime.IJavaObject, global::System.IDisposable
    {
        //
        // Summary:
        //     Event that is triggered when Ixlanex processes a new screen detection.
        //
        // Parameters:
        //   p0:
        //     Information about the detected screen for the associated event. To obtain the
        //     detected screen name, view index, and layout coordinates, use IxlanexScreenDetectedInfo.getScreenName(),
        //     IxlanexScreenDetectedInfo.getViewIndex(), and IxlanexScreenDetectedInfo.getViewCoordinates()
        //     respectively.
        [global::Android.Runtime.Register("onIxlanexScreenDetected", "(Lcom/ixlanex/IxlanexScreenDetectedInfo;)V", "GetOnIxlanexScreenDetected_Lcom_ixlanex_IxlanexScreenDetectedInfo_Handler:RenmeZa.Android.IIxlanexListenerInvoker, Ixlanex.Android")]
        void OnIxlanexScreenDetected(IxlanexScreenDetectedInfo p0);

        //
        // Summary:
        //     Event that is triggered when Ixlanex ends an active session. For more details
        //     see com.ixlanex.Ixlanex.stop().
        //
        // Parameters:
        //   p0:
        //     The session ended event details. To obtain the reason for session ending use IxlanexSessionEndedInfo.getReason().
        [global::Android.Runtime.Register("onIxlanexSessionEnded", "(Lcom/ixlanex/IxlanexSessionEndedInfo;)V", "GetOnIxlanexSessionEnded_Lcom_ixlanex_IxlanexSessionEndedInfo_Handler:RenmeZa.Android.IIxlanexListenerInvoker, Ixlanex.Android")]
        void OnIxlanexSessionEnded(IxlanexSessionEndedInfo p0);

        //
        // Summary:
        //     Event that is triggered before Ixlanex ends an active session. For more details
        //     see com.ixlanex.Ixlanex.stop().
        //
        // Parameters:
        //   p0:
        //     The session ended event details. To obtain the reason for session ending use IxlanexSessionEndingInfo.getReason().
        [global::Android.Runtime.Register("onIxlanexSessionEnding", "(Lcom/ixlanex/IxlanexSessionEndingInfo;)V", "GetOnIxlanexSessionEnding_Lcom_ixlanex_IxlanexSessionEndingInfo_Handler:RenmeZa.Android.IIxlanexListenerInvoker, Ixlanex.Android")]
        void OnIxlanexSessionEnding(IxlanexSessionEndingInfo p0);
        
        //
        // Summary:
        //     Event that is triggered when Ixlanex starts a new session.
        //
        // Parameters:
        //   p0:
        //     The session started event details. To obtain the new session URL use IxlanexSessionStartedInfo.getUrl().
        [global::Android.Runtime.Register("onIxlanexSessionStarted", "(Lcom/ixlanex/IxlanexSessionStartedInfo;)V", "GetOnIxlanexSessionStarted_Lcom_ixlanex_IxlanexSessionStartedInfo_Handler:RenmeZa.Android.IIxlanexListenerInvoker, Ixlanex.Android")]
        void OnIxlanexSessionStarted(IxlanexSessionStartedInfo p0);

        //
        // Summary:
        //     Event that is triggered before Ixlanex starts a new session.
        //
        // Parameters:
        //   p0:
        //     The session started event details. The session URL is not available at the start
        //     of the session. To obtain the session URL, register for the com.ixlanex.IxlanexListener.onIxlanexSessionStarted(com.ixlanex.IxlanexSessionStartedInfo)
        //     event.
        [global::Android.Runtime.Register("onIxlanexSessionStarting", "(Lcom/ixlanex/IxlanexSessionStartingInfo;)V", "GetOnIxlanexSessionStarting_Lcom_ixlanex_IxlanexSessionStartingInfo_Handler:RenmeZa.Android.IIxlanexListenerInvoker, Ixlanex.Android")]
        void OnIxlanexSessionStarting(IxlanexSessionStartingInfo p0);
    }
}
