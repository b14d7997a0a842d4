using UnityEngine;

public static class AudioSystem
{
    static AudioSource source;

    public static void PlayOneShotEffect(string name)
    {
        // Made on first use and reused after.
        if (source == null)
        {
            source = new GameObject("AudioSystem").AddComponent<AudioSource>();
        }
        source.PlayOneShot(Resources.Load<AudioClip>(name));
    }
}
