/*
 * Plays music and sound effects from Resources/Music through two AudioSources added in Start: a
 * looping one for background music and one for other sounds. Calls made before the base sprite
 * reports isInited are ignored.
 */
using FairyGUI;
using UnityEngine;

public class SoundUtl : MonoSprite
{
    public AudioSource bgSound;
    public AudioSource otherSound;
    private AudioClip clip;
    public SoundUtl()
    {
    }
    public override void Start()
    {
        base.Start();
        bgSound = gameObject.AddComponent<AudioSource>();
        bgSound.loop = true;
        otherSound = gameObject.AddComponent<AudioSource>();
    }



    public void playBgSound(string soundName)
    {
        if (!this.isInited)
        {
            return;
        }
        AudioClip sound = (AudioClip)Resources.Load("Music/" + soundName, typeof(AudioClip));
        bgSound.clip = sound;
        bgSound.Play();
    }
    public void playSound(string soundName)
    {
        if (!this.isInited)
        {
            return;
        }
        AudioClip sound = (AudioClip)Resources.Load("Music/" + soundName, typeof(AudioClip));
        otherSound.clip = sound;
        // Replaces any sound still playing on this source.
        otherSound.Play();
    }
}
