using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Plays the game's sounds by clip name. Created on first access and kept across scene loads.
/// </summary>
public class AudionManger : MonoBehaviour {

    private static AudionManger _inter;

    private List<AudionObject> audionObjects = new List<AudionObject>();

    public static AudionManger inter {
        get {
            if (_inter == null) {
                GameObject gameObject = new GameObject("AudionManger");
                _inter = gameObject.AddComponent<AudionManger>();
                Object.DontDestroyOnLoad(gameObject);
            }
            return _inter;
        }
    }

    public AudionObject Play(string name) {
        return Play(name, false, false);
    }

    /// <summary>
    /// Plays the clip of that name from Resources. With only set, a sound of that name that still
    /// plays is returned instead of starting a second one.
    /// </summary>
    public AudionObject Play(string name, bool loop, bool only) {
        if (only) {
            foreach (AudionObject obj in audionObjects) {
                if (obj.audioSource.clip.name == name && obj.audioSource.isPlaying) {
                    return obj;
                }
            }
        }
        AudionObject audionObj = new AudionObject();
        audionObj.audioSource = gameObject.AddComponent<AudioSource>();
        audionObj.audioSource.clip = Resources.Load(name, typeof(AudioClip)) as AudioClip;
        audionObj.audioSource.loop = loop;
        audionObj.audioSource.Play();
        audionObjects.Add(audionObj);
        return audionObj;
    }
}

/// <summary>
/// One sound played by AudionManger.
/// </summary>
public class AudionObject {

    public AudioSource audioSource;

    public void Stop() {
        audioSource.Stop();
    }
}
