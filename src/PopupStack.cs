/*
 * Keeps the popups as a plain list with the newest last, and the blocker as a flag, in one lazily
 * created instance. Messages add a MessagePopup. Closing removes either the last entry or the
 * newest entry of a given type.
 */
using System;
using System.Collections.Generic;

// The open popups, the top one last, and the blocker that holds input while the store works.
public class PopupStack
{
    private static PopupStack instance;
    public List<object> popups = new List<object>();
    public bool blocker;

    public static PopupStack Instance
    {
        get
        {
            if (instance == null)
                instance = new PopupStack();

            return instance;
        }
    }

    public void ShowBlocker()
    {
        blocker = true;
    }

    public void HideBlocker(Action onHidden)
    {
        // The flag is cleared before onHidden runs, so the callback already sees the blocker down.
        blocker = false;
        if (onHidden != null)
            onHidden();
    }

    public void ShowMessage(string text)
    {
        popups.Add(new MessagePopup { text = text });
    }

    public void ClosePopup<T>()
    {
        // FindLast gives null when no popup is a T, and removing null from a list that holds no
        // null changes nothing.
        popups.Remove(popups.FindLast(popup => popup is T));
    }

    public void ClosePopup()
    {
        // Does nothing on an empty stack.
        if (popups.Count > 0)
            popups.RemoveAt(popups.Count - 1);
    }
}

public class MessagePopup
{
    public string text;
}

public class EnergyRefillPopup
{
}
