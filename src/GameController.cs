using System;
using System.Collections;
using UnityEngine;

public class GameController : MonoBehaviour
{
    public static Action RefreshHUD;
    private static GameController _instance;
    public LevelData levelData;
    public bool burned;
    private IEnumerator timer;

    public static GameController Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new GameObject().AddComponent<GameController>();
            }
            return _instance;
        }
    }

    public void StartTimer()
    {
        if (timer != null)
            StopCoroutine(timer);
        timer = Countdown();
        StartCoroutine(timer);
    }

    // Once a second the seconds left go down by one, until none are left.
    private IEnumerator Countdown()
    {
        while (levelData.finishLevelUnderNSeconds > 0)
        {
            yield return new WaitForSeconds(1f);
            levelData.finishLevelUnderNSeconds--;
            if (RefreshHUD != null)
                RefreshHUD();
        }
    }

    // The level has burned when what it limits is used up.
    public void CheckBurn()
    {
        burned = levelData.finishLevelUnderNSteps <= 0 && levelData.finishLevelUnderNSeconds <= 0;
    }
}
