/*
 * Plays background music and one-shot sound effects through two serialized audio sources. It looks
 * up clips by enum in two serialized maps, and callers use the static methods, which go through
 * the singleton Instance.
 */
using UnityEngine;
public class AudioManager : Singleton<AudioManager>
{
    [SerializeField] private AudioSource _musicSource;
    [SerializeField] private AudioSource _sfxSource;
    [SerializeField] private SerializableDictionary<eMUSICLIST, AudioClip> _music;
    [SerializeField] private SerializableDictionary<eSFXLIST, AudioClip> _sfx;

    private eMUSICLIST _currentMusic;
    public static void PlayMusic(eMUSICLIST music)
    {
        
        // Asking again for the track already set does nothing, so the current music doesn't
        // restart.
        if (Instance._currentMusic == music)
            return;


        Instance._currentMusic = music;
        Instance._musicSource.Stop();
        Instance._musicSource.clip = Instance._music[music];
        Instance._musicSource.Play();
    }

    public static void PlaySound(eSFXLIST sound,float pitch = 1f)
    {
        // Pitch is set on the shared sfx source on every call, and 1 leaves it unchanged; a sound
        // missing from _sfx makes the indexer throw.
        Instance._sfxSource.pitch = pitch;
        Instance._sfxSource.PlayOneShot(Instance._sfx[sound]);
    }
}
