// The start: the Unity engine's part. The shop makes itself, then frames run in real time for the seconds given.
using System.Diagnostics;
using System.Globalization;
using UnityEngine;

float seconds = args.Length > 0 ? float.Parse(args[0], CultureInfo.InvariantCulture) : 5;
_ = ShopManager.Instance;
Stopwatch clock = Stopwatch.StartNew();
double last = 0;
while (clock.Elapsed.TotalSeconds < seconds)
{
    Thread.Sleep(20);
    double now = clock.Elapsed.TotalSeconds;
    Engine.Frame((float)(now - last));
    last = now;
}
