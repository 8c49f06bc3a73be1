/*
 * Posts form fields to the game server from a component on a hidden GameObject and decodes the
 * JSON answer into a JsonInterface type. A caller builds a Request with CreateRequest, adds int
 * fields, then calls GenericSend. GenericSend starts a coroutine, and the callback runs on a later
 * frame once the WWW has finished.
 */
using System;
using System.Collections;
using UnityEngine;

public class Request
{
    public WWWForm form = new WWWForm();

    public void AddField(string name, int value)
    {
        // Each int is sent as its decimal text.
        form.AddField(name, value.ToString());
    }
}

public class NetworkController : MonoBehaviour
{
    // The game server; a setting, pointed elsewhere by tests.
    public static string BASE_URL = "http://localhost:8080/";
    private static NetworkController _instance;

    public static NetworkController Instance
    {
        get
        {
            if (_instance == null)
            {
                // Made on first use on a new GameObject so that coroutines have a host; a
                // destroyed instance compares equal to null and is then made again.
                _instance = new GameObject().AddComponent<NetworkController>();
            }
            return _instance;
        }
    }

    public Request CreateRequest()
    {
        return new Request();
    }

    // Posts the request's form and calls back with the decoded answer, or null when the request fails.
    public void GenericSend<T>(Request request, string url, Action<T> callback) where T : JsonInterface, new()
    {
        StartCoroutine(Send(request, url, callback));
    }

    private IEnumerator Send<T>(Request request, string url, Action<T> callback) where T : JsonInterface, new()
    {
        WWW www = new WWW(url, request.form);
        yield return www;
        // When the request fails, the error is logged with its url and the callback gets null, so
        // every callback has to accept null.
        if (!string.IsNullOrEmpty(www.error))
        {
            Debug.LogError(url + ": " + www.error);
            callback(null);
        }
        else
        {
            callback(MiniJsonExtensions.toObject<T>(www.text));
        }
    }
}
