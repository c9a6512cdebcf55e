// The program's start on this machine, standing in for the Android head's MainActivity.
using System.Threading;

namespace BRIRALIX.Drayage.TallaVio.Mobile.Droid
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            FormsPlatform.Init();
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
