#if !__WATCHOS__ // HockeyApp isn't easily embedded on Watch OS

using System.Collections.Generic;

[assembly: Xamarin.Forms.Dependency(typeof(Player.Metrics))]

namespace Player
{
    public class Metrics : IMetrics
    {
        public Metrics()
        {
        }

        public void PageView(string name)
        {
            HockeyApp.MetricsManager.TrackEvent(name);
        }

        public void Track(string name, Dictionary<string, string> info = null, Dictionary<string, double> time = null)
        {
            if (info == null && time == null) {
                HockeyApp.MetricsManager.TrackEvent(name);
                return;
            }
            if (time == null) {
                time = new Dictionary<string, double> { {"time", 1}};
            }
            HockeyApp.MetricsManager.TrackEvent(name, info, time);
        }
    }
}

#endif
