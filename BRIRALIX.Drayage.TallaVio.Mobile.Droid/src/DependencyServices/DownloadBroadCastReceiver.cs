/*
 * Turns an Android broadcast into a .NET callback: whoever assigns OnDownloadComplete is called
 * with empty EventArgs each time this receiver gets an intent.
 */
using Android.Content;
using Android.App;
namespace BRIRALIX.Drayage.TallaVio.Mobile.Droid.DependencyServices
{
    

    public class DownloadBroadCastReceiver : BroadcastReceiver
    {
        public System.EventHandler OnDownloadComplete = null;

        public override void OnReceive(Context context, Intent intent)
        {
            // With no handler set, the broadcast is ignored.
            if (OnDownloadComplete != null)
            {
                var downloadId = intent.GetLongExtra(DownloadManager.ExtraDownloadId, -1);
                OnDownloadComplete(this, new System.EventArgs());
            }
        }
    }
    public class DownloadEventArgs : System.EventArgs
    {
        public string RedirectUrl { get; set; }
    }
}
