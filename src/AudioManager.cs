/*
 * Plays sound effects through a growing pool of child AudioSources, and background music through a
 * looping source on the manager's own object, with one shared instance set in Awake. GetPlay
 * reuses the first pooled source that is not playing, or adds a new child source. The by-name and
 * by-clip helpers both play at the manager's own position. Music and effects mute separately: the
 * background source's mute flag is flipped directly, while effect muting is a flag that is applied
 * to every pooled source at once and to each source as it starts.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plays sound effects on pooled sources kept as children, and the background music.
/// </summary>
public class AudioManager : MonoBehaviour
{
    public static AudioManager Instance;

    public AudioClip[] clips;
    public AudioClip bgClip;

    AudioSource bgSource;
    List<AudioSource> sources = new List<AudioSource>();
    bool isAudioMute;

    void Awake()
    {
        Instance = this;
        bgSource = gameObject.AddComponent<AudioSource>();
        bgSource.clip = bgClip;
        bgSource.loop = true;
    }

    void Start()
    {
        PlayBG();
    }

    /// <summary>
    /// Plays on an idle source, or a new one; the source is returned so callers can stop or mute it.
    /// </summary>
    public AudioSource GetPlay(AudioClip clip, Vector3 position, float volume = 1.0f, float pitch = 1.0f, bool loop = false)
    {
        // A source counts as busy while it plays, so a looping source handed back here is reused
        // only after its caller stops it.
        AudioSource source = sources.Find(s => !s.isPlaying);
        if (source == null)
        {
            GameObject go = new GameObject("AudioSource");
            go.transform.SetParent(transform, false);
            source = go.AddComponent<AudioSource>();
            sources.Add(source);
        }
        source.transform.position = position;
        source.clip = clip;
        source.volume = volume;
        source.pitch = pitch;
        source.loop = loop;
        source.mute = isAudioMute;
        source.Play();
        return source;
    }

    public AudioClip GetClipByName(string clipName)
    {
        // Names are compared exactly and the first match wins; an unknown name returns null.
        foreach (AudioClip clip in clips)
        {
            if (clip.name == clipName)
            {
                return clip;
            }
        }
        return null;
    }

    public AudioSource GetPlayByName(string clipName)
    {
        return GetPlay(GetClipByName(clipName), transform.position);
    }

    public AudioSource GetPlayByAudioClip(AudioClip clip)
    {
        return GetPlay(clip, transform.position);
    }

    public void PlayBG()
    {
        bgSource.Play();
    }

    public void StopBG()
    {
        bgSource.Stop();
    }

    public void SetMuteMusic()
    {
        bgSource.mute = !bgSource.mute;
    }

    public void SetAudioMute()
    {
        isAudioMute = !isAudioMute;
        foreach (AudioSource source in sources)
        {
            source.mute = isAudioMute;
        }
    }
}
