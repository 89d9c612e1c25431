/*
 * Keeps a music and an effects AudioSource that are muted and unmuted together. Start applies the
 * saved sound flag: on unmutes both and starts the music if it is not already playing, off mutes
 * both. PlaySingle plays a clip once on the effects source.
 */
using UnityEngine;

public class SoundController : MonoBehaviour
{
    public static SoundController Instance;

    [SerializeField] AudioSource music;
    [SerializeField] AudioSource effects;

    private void Awake()
    {
        Instance = this;
    }

    private void Start()
    {
        if (Global.Instance.IsSoundOn)
        {
            ContinueMusic();
        }
        else
        {
            Mute();
        }
    }

    public void ContinueMusic()
    {
        music.mute = effects.mute = false;
        if (!music.isPlaying)
        {
            music.Play();
        }
    }

    public void Mute()
    {
        music.mute = effects.mute = true;
    }

    public void PlaySingle(AudioClip clip)
    {
        effects.PlayOneShot(clip);
    }
}
