/*
 * Checks the sound manager as a round starts: the stored setting decides mute and source volumes,
 * each effect method plays its own clip on the second source, and the selection scene's accordion
 * carries its layout components.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;
using Xunit;

public class SoundTests : SceneTest
{
    static AudioSource Music()
    {
        return Find("bgSound").GetComponent<AudioSource>();
    }

    [Fact]
    public void TheSoundSettingOnPlaysAndIsStored()
    {
        // SUC set to 1 means sound on, so music and the effect source play at full volume.
        PlayerPrefs.SetInt("SUC", 1);
        Play();
        Assert.False(SoundManager.instance.mute);
        Assert.Equal(1, Music().volume);
        Assert.Equal(1, SoundManager.instance.totalaudiosourses[1].volume);
        SoundManager.instance.SetSoundValue(0);
        Assert.Equal(0, SoundManager.instance.GetSoundValue());
    }

    [Fact]
    public void AFirstLaunchStartsMutedAndPausingKeepsItMuted()
    {
        // With no stored setting a first launch starts muted, and pausing then unpausing must not
        // raise the music.
        GameManager game = Play();
        Assert.True(SoundManager.instance.mute);
        Assert.Equal(0, Music().volume);
        Assert.Equal(0, SoundManager.instance.totalaudiosourses[0].volume);
        game.pause();
        game.unPause();
        Assert.Equal(0, Music().volume);
    }

    [Fact]
    public void EachEffectPlaysItsClipOnSourceOne()
    {
        Play();
        SoundManager sound = SoundManager.instance;
        (System.Action play, AudioClip clip)[] effects =
        {
            (sound.MakeButtonClickSound, sound.buttonsound), (sound.PlayItemHitSound, sound.ItemSound[0]),
            (sound.PlayItemHitSound2, sound.ItemSound[1]), (sound.PlayWeaponSound, sound.Weapon),
            (sound.PlayBlastSound, sound.Bomb), (sound.PlayStarSound, sound.Star),
            (sound.PlayLifeSound, sound.Life), (sound.OnPlatformHitted, sound.PlatformHitsound),
        };
        foreach ((System.Action play, AudioClip clip) in effects)
        {
            // Pausing first makes isPlaying prove that the effect call itself started the source.
            sound.totalaudiosourses[1].Pause();
            play();
            Assert.Same(clip, sound.totalaudiosourses[1].clip);
            Assert.True(sound.totalaudiosourses[1].isPlaying);
        }
    }

    [Fact]
    public void TheAccordionGroupBringsItsLayoutComponents()
    {
        // The accordion lives in the selection scene 1, not in a round scene.
        Load(1);
        GameObject group = Find("Accordion");
        Assert.NotNull(group.GetComponent<VerticalLayoutGroup>());
        Assert.NotNull(group.GetComponent<ContentSizeFitter>());
        Assert.NotNull(group.GetComponent<ToggleGroup>());
        Assert.Equal(0.3f, group.GetComponent<Accordion>().transitionDuration);
    }
}
