/*
 * Plays looping background music on one shared AudioSource and one-shot sound effects on a fresh
 * AudioSource each, with on and off states read from saved preferences at startup. The first
 * instance becomes the static Instance and survives scene loads, while later copies destroy
 * themselves. Effects are muted by skipping playback entirely, but music is muted through volume,
 * so the track keeps running and becomes audible again when switched back on.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlaySoundManager : MonoBehaviour
{
    public static PlaySoundManager Instance;
    private GameObject audioObj;
    private AudioSource Sound;
    private bool isSound;
    private bool isMusic;
    private void Awake()
    {
        if (Instance != null)
        {
            Destroy(gameObject);
        }
        else
        {
            DontDestroyOnLoad(this.gameObject);
            Instance = this;
            if (FindObjectOfType<AudioListener>()==null) {
                gameObject.AddComponent<AudioListener>();
            }
            this.audioObj = this.gameObject;
            // Sound must exist before the SetMusic call below, because SetMusic writes its volume.
            this.Sound = this.audioObj.AddComponent<AudioSource>();
            this.isSound = PlayerPrefsTool.GetDataForBool(PlayerPrefsTool.Option_Sound, true);
            this.SetMusic( PlayerPrefsTool.GetDataForBool(PlayerPrefsTool.Option_Music, true));
        }


    }
    public void PlayAudio(string audioName, float volume = 1)
    {
        AudioClip audio = ResourceManager.Load<AudioClip>(string.Format("{0}{1}", "Music/", audioName));
        this.PlayAudio(audio, volume);
    }
    public void PlayAudio(AudioClip audioClip, float volume = 1)
    {
        if (!this.isSound)
        {
            return;
        }
        AudioSource audioSource = this.audioObj.AddComponent<AudioSource>();
        audioSource.clip = audioClip;
        audioSource.volume = volume;
        audioSource.Play();
        // Each effect's source is removed once its clip length has passed, so sources do not pile
        // up on the object.
        StartCoroutine(this.WaitDestroyAudio(audioSource.clip.length, audioSource));
    }
    public void PlayMusic(string audioName)
    {
        var clip = ResourceManager.Load<AudioClip>(string.Format("{0}{1}", "Music/", audioName));
        this.Sound.clip = clip;
        this.Sound.loop = true;
        this.Sound.volume = isMusic ? 1 : 0;
        this.Sound.Play();
    }
    public void SetMusic(bool isOpen)
    {
       
        this.isMusic = isOpen;
        this.Sound.volume = isOpen ? 1 : 0;
    }
    public void SetSound(bool isOpen)
    {
        this.isSound = isOpen;
    }

    public IEnumerator WaitDestroyAudio(float time, AudioSource audioSource)
    {
        yield return new WaitForSeconds(time);
        Destroy(audioSource);
    }
}
