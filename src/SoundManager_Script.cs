/*
 * Plays the game's sounds on three separate sources, for music, for level fail or complete sounds
 * and for button clicks, so starting one does not replace another's clip. Each play call sets the
 * clip and then plays it; pause and resume act on the music source only.
 */
using UnityEngine;

public class SoundManager_Script : MonoBehaviour {

    public static SoundManager_Script _instance;
    public AudioClip gpSound, levelFail, levelComplete, buttonClick;
    public AudioSource musicSource, effectSource, clickSource;

    void Awake()
    {
        // The one sound manager of the game, kept across scene loads.
        _instance = this;
        DontDestroyOnLoad(gameObject);
    }

    public void playMusic_Sound(AudioClip clip)
    {
        musicSource.clip = clip;
        musicSource.Play();
    }

    public void buttonClickSound()
    {
        clickSource.clip = buttonClick;
        clickSource.Play();
    }

    public void gp_Sound_Stop()
    {
        musicSource.Pause();
    }

    public void gp_Sound_Resume()
    {
        musicSource.UnPause();
    }

    public void levelFail_Or_CompleteSound(AudioClip clip)
    {
        effectSource.clip = clip;
        effectSource.Play();
    }

    public void Stop_levelFail_Or_CompleteSound()
    {
        effectSource.Stop();
    }
}
