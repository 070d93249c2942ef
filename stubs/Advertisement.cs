// Stand-in for the engine's ad service (UnityEngine.Advertisements): no network, the host makes an advert ready.
namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        private static bool ready;

        // Host side: number of adverts shown since the last Reset.
        public static int Shown { get; private set; }

        public static bool IsReady()
        {
            return ready;
        }

        // Shows the ready advert and uses it up; does nothing when none is ready.
        public static void Show()
        {
            if (!ready)
            {
                return;
            }
            ready = false;
            Shown++;
            System.Console.WriteLine("Advertisement shown");
        }

        // Host side: an advert has loaded.
        public static void MakeReady()
        {
            ready = true;
        }

        // Host side: no advert ready, nothing shown.
        public static void Reset()
        {
            ready = false;
            Shown = 0;
        }
    }
}
