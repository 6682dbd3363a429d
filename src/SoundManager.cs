/*
 * Keeps one shared sound controller that applies a saved on/off setting and plays short effects.
 * Start reads the stored setting and either silences or restores every listed source and the
 * object named bgSound. Pause and resume leave bgSound's volume alone while muted, so they do not
 * undo the mute. Each effect method loads its clip into the second listed source and plays it,
 * which cuts off any effect still playing there.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{
    public AudioSource[] totalaudiosourses;
    /// <summary>
    /// Assigned in Start, so it is still null for any caller that runs before this component's
    /// Start.
    /// </summary>
    public static SoundManager instance;
    public AudioClip[] ItemSound;
    public AudioClip Weapon;
    public AudioClip buttonsound;
    public AudioClip Bomb;
    public AudioClip Life;
    public AudioClip Star;
    public AudioClip PlatformHitsound;

    public bool mute;
    void Start()
    {
        instance = this;
        // PlayerPrefs.GetInt returns 0 for a missing key, so a first run with no saved value
        // starts muted.
        if (GetSoundValue() == 0)
        {
            MuteSound();
            mute = true;
        }
        else
        {
            PlaySound();
            mute = false;
        }

    }
    public int GetSoundValue()
    {
        return PlayerPrefs.GetInt("SUC");
    }
    /// <summary>
    /// Only stores the value; volumes and the mute flag change when MuteSound or PlaySound is
    /// called and mute is set to match.
    /// </summary>
    public void SetSoundValue(int val)
    {
        PlayerPrefs.SetInt("SUC", val);
    }
    public void MuteSound()
    {
        GameObject.Find("bgSound").GetComponent<AudioSource>().volume = 0;
        for (int i = 0; i < totalaudiosourses.Length; i++)
        {
            totalaudiosourses[i].volume = 0;
        }
    }
    public void PlaySound()
    {
        GameObject.Find("bgSound").GetComponent<AudioSource>().volume = 1;
        for (int i = 0; i < totalaudiosourses.Length; i++)
        {
            totalaudiosourses[i].volume = 1;
        }
    }
    public void PauseSounds()
    {
        if (mute == false)
        {
            GameObject.Find("bgSound").GetComponent<AudioSource>().volume = 0;
        }

        for (int i = 0; i < totalaudiosourses.Length; i++)
        {
            totalaudiosourses[i].Pause();
        }
    }
    public void UnPauseSounds()
    {
        if (mute == false)
        {
            GameObject.Find("bgSound").GetComponent<AudioSource>().volume = 1;
        }

        for (int i = 0; i < totalaudiosourses.Length; i++)
        {
            totalaudiosourses[i].UnPause();
        }
    }
    public void MakeButtonClickSound()
    {
        // Needs at least two entries in totalaudiosourses, because every effect method shares
        // index 1.
        totalaudiosourses[1].clip = buttonsound;
        totalaudiosourses[1].Play();
    }
    public void PlayItemHitSound()
    {
        totalaudiosourses[1].clip = ItemSound[0];
        totalaudiosourses[1].Play();
    }
    public void PlayItemHitSound2()
    {
        totalaudiosourses[1].clip = ItemSound[1];
        totalaudiosourses[1].Play();
    }
    public void PlayWeaponSound()
    {
        totalaudiosourses[1].clip = Weapon;
        totalaudiosourses[1].Play();
    }
    public void PlayBlastSound()
    {
        totalaudiosourses[1].clip = Bomb;
        totalaudiosourses[1].Play();
    }
    
    
    public void PlayStarSound()
    {
        totalaudiosourses[1].clip = Star;
        totalaudiosourses[1].Play();
    }
    public void PlayLifeSound()
    {
        totalaudiosourses[1].clip = Life;
        totalaudiosourses[1].Play();
    }
    public void OnPlatformHitted()
    {
        totalaudiosourses[1].clip = PlatformHitsound;
        totalaudiosourses[1].Play();
    }
}
