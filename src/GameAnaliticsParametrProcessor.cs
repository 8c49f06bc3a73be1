/// <summary>
/// Static counters and flags with no logic of their own.
/// </summary>
public static class GameAnaliticsParametrProcessor
{
    public static int FirstSaveMovesCount;
    public static bool FirstSaveMoves;
    public static int FirstSaveTimeCount;
    public static bool FirstSaveTime;
}
