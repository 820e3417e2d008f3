/*
 * Loops a music playlist on a single AudioSource and plays one-off sounds at world positions
 * through a mixer group.
 */
using UnityEngine;
using UnityEngine.Audio;

public class AudioManager : Singleton<AudioManager>
{
    [SerializeField] private AudioClip[] playlist;
    [SerializeField] private AudioSource audioSource;
    [SerializeField] private AudioMixerGroup audioMixerGroup;
    private int indexMusic;

    private void Start() 
    {
        // Needs at least one clip in playlist, because playback starts with the first one.
        audioSource.clip = playlist[0];
        audioSource.Play();
    }

    // Update is called once per frame
    void Update()
    {
        if (!audioSource.isPlaying) {
            PlayNextMusic();
        }
    }

    private void PlayNextMusic() {
        // The index wraps around, so with 3 clips it goes 2 → 0.
        indexMusic = (indexMusic + 1) % playlist.Length;
        audioSource.clip = playlist[indexMusic];
        audioSource.Play();
    }

    /// <summary>
    /// Creates a temporary object at the given position and routes its sound through the mixer
    /// group. The object is destroyed once the clip's length has passed, so the returned source is
    /// only valid until then.
    /// </summary>
    public AudioSource PlaySong(AudioClip audioClip, Vector3 position) {
        GameObject gameObject = new GameObject("temp clip audio");
        gameObject.transform.position = position;
        AudioSource audioSource = gameObject.AddComponent<AudioSource>();
        audioSource.clip = audioClip;
        audioSource.outputAudioMixerGroup = audioMixerGroup;
        audioSource.Play();
        Destroy(gameObject, audioClip.length);

        return audioSource;
    }

    
}
