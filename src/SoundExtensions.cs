/*
 * Plays an AudioSource and does nothing when it is null or destroyed.
 */
using UnityEngine;

public static class SoundExtensions
{
    public static void PlayEffect(this AudioSource source, bool effect)
    {
        if (source != null)
            source.Play();
    }
}
