using UnityEngine;

/// <summary>
/// Plays the game's sound effects; the scripts find it on the object "SoundManager". Each effect plays
/// its own clip once on the object's AudioSource.
/// </summary>
public class SoundManager : MonoBehaviour
{
    public AudioClip buttonClip, levelSlectionClip, JUICER_soundClip, SODA_coilliderClip, chamcha_COlClip,
        fireClip, knife_FUNClip, EAT_biteClip, JuiceDrinkClip;

    void PlayClip(AudioClip clip)
    {
        AudioSource source = GetComponent<AudioSource>();
        source.clip = clip;
        source.Play();
    }

    public void button() { PlayClip(buttonClip); }
    public void levelSlection() { PlayClip(levelSlectionClip); }
    public void JUICER_sound() { PlayClip(JUICER_soundClip); }
    public void SODA_coillider() { PlayClip(SODA_coilliderClip); }
    public void chamcha_COl() { PlayClip(chamcha_COlClip); }
    public void fire() { PlayClip(fireClip); }
    public void knife_FUN() { PlayClip(knife_FUNClip); }
    public void EAT_bite() { PlayClip(EAT_biteClip); }
    public void JuiceDrink() { PlayClip(JuiceDrinkClip); }
}
