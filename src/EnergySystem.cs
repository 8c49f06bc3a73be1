/*
 * Holds the player's energy in one lazily created instance: the current points, the countdown and
 * change events, with the cap read from GameSettings.
 */
using System;

public class EnergySystem
{
    private static EnergySystem instance;
    public int currentEnergy;
    // Seconds to the next point of energy.
    public float RestoreTimer;
    /// <summary>
    /// Starts as an empty delegate, so invoking it works with no subscribers.
    /// </summary>
    public Action<int> energyChangedEvent = delegate { };
    public Action<float> restoreTimerChangedEvent = delegate { };

    public static EnergySystem Instance
    {
        get
        {
            if (instance == null)
                instance = new EnergySystem();

            return instance;
        }
    }

    public static int GetMaxEnergy()
    {
        return GameSettings.maxEnergy;
    }

    /// <summary>
    /// Zeroes the countdown without raising restoreTimerChangedEvent.
    /// </summary>
    public void ClearTime()
    {
        RestoreTimer = 0;
    }
}
