using UnityEngine;

//attaches to the audio object
//Plays the scene's sounds by name
public class AudioController : MonoBehaviour
{
    public Sound[] sounds;

    // Awake gives each sound its own source before any script plays it.
    private void Awake()
    {
        foreach (Sound s in sounds)
        {
            s.source = gameObject.AddComponent<AudioSource>();
            s.source.clip = s.clip;
            s.source.volume = s.volume;
            s.source.pitch = s.pitch;
            s.source.loop = s.loop;
        }
    }

    public void Play(string name)
    {
        System.Array.Find(sounds, sound => sound.name == name).source.Play();
    }
}
