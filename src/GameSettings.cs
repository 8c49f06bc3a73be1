/// <summary>
/// Global mutable settings: debug flag, restore timeout and the energy cap.
/// </summary>
public static class GameSettings
{
    public static bool debugMode = true;
    public static float restoreTimeOut = 13f;
    public static int maxEnergy = 5;
}
