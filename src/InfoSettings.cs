/*
 * Holds one shared settings object with a setting string and developer list, created lazily on
 * first access to Instance.
 */
using UnityEngine;
using System.Collections.Generic;
public class InfoSettings
{

    private static InfoSettings instance;

    public string someSetting = string.Empty;
    public List<DeveloperInfo> developerInfo = new List<DeveloperInfo>();

    public static InfoSettings Instance
    {
        get
        {
            if (instance == null)
                instance = new InfoSettings();

            return instance;
        }
    }
}
