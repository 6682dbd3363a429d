using UnityEngine;
using Xunit;

public class GameTests : SceneTest
{
    [Fact]
    public void StartingARoundShowsTheWeaponSpawnsItemsAndScrollsTheTrack()
    {
        PlayerPrefs.SetInt("Stars", 40);
        GameManager game = Play(3, 9);
        Assert.Equal(60, Application.targetFrameRate);
        Assert.Equal(0, PlayerPrefs.GetInt("VHelp"));
        Assert.True(Shown("hammers[2]"));
        Assert.Same(Find("hammers[2]").GetComponent<Hammer>(), Hammer.instance);
        Assert.Single(Engine.objects.FindAll(found => found.name.StartsWith("hammers[") && found.activeSelf));
        Assert.Equal("40", Label("gameOverTotalCoinsText"));

        Engine.Run(1.45);
        Assert.Equal(0, Items());
        Engine.Run(0.1);
        Assert.Equal(1, Items());
        Assert.Equal(-1.55f, X("track1"), 2);
        Assert.Equal(10 - 1.55f, X("track2"), 2);
        Engine.Run(1.5);
        Assert.Equal(2, Items());

        PlayerPrefs.SetInt("VHelp", 1);
        Play(3, 9);
        Assert.Equal(1, PlayerPrefs.GetInt("VHelp"));
    }

    [Theory]
    [InlineData(6, "hammers[5]")]
    [InlineData(7, "hammers[0]")]
    [InlineData(24, "hammers[5]")]
    public void EachWeaponNumberShowsItsGroupsHammer(int weapon, string hammer)
    {
        Play(2, weapon);
        Assert.True(Shown(hammer));
    }

    [Fact]
    public void AHeartTakesTheGameOverAndPlayResumesAfterTwoSeconds()
    {
        GameManager game = Play();
        Engine.Run(1.6);
        game.collectHeart();
        Assert.True(Shown("heartIcon"));

        game.GameOver(1);
        Assert.False(Shown("heartIcon"));
        Assert.False(ItemSpawner.instance.isLife);
        Assert.Contains("life", game.lifeAnimator.triggers);
        Assert.Equal(0, Items());
        float stoppedAt = X("track1");
        Engine.Run(1.9);
        Assert.Equal(stoppedAt, X("track1"));
        Assert.Equal(0, Items());

        Engine.Run(0.2);
        Assert.Equal(1f, game.scrollingSpeed);
        Assert.False(ItemSpawner.instance.isStop);
        Assert.True(X("track1") < stoppedAt);
        Assert.False(Shown("GameOverPanel"));
        Assert.False(game.isGameOver);
    }

    [Fact]
    public void AContinuePaysFiftyAndPutsTrackHammerAndSpawnerBack()
    {
        PlayerPrefs.SetInt("Stars", 100);
        GameManager game = Play();
        Engine.Run(2.95);
        game.increaseScore();
        Hammer.instance.hamorAnim.SetTrigger("hit");
        Hammer.instance.hamorAnim.speed = 0;
        Hammer.instance.TrackBreak.SetActive(true);
        Hammer.instance.hammerShadow.SetActive(false);
        game.GameOver(1);
        Engine.Run(1.1);
        Assert.True(Shown("GameOverPanel"));
        Assert.Equal(101, PlayerPrefs.GetInt("Stars"));

        game.doContinues();
        Assert.Equal(51, PlayerPrefs.GetInt("Stars"));
        Assert.False(Shown("GameOverPanel"));
        Assert.False(Shown("totalCoins"));
        Assert.True(Shown("scorePanel"));
        Assert.Equal("0", Label("coinsGainedText"));
        Assert.Equal(0, Items());
        Assert.Equal(0, X("track1"));
        Assert.Equal(10, X("track2"));
        Assert.Empty(Hammer.instance.hamorAnim.triggers);
        Assert.True(Hammer.instance.isPlay);

        Engine.Run(2.1);
        Assert.Equal(1f, Hammer.instance.hamorAnim.speed);
        Assert.False(Hammer.instance.TrackBreak.activeSelf);
        Assert.True(Hammer.instance.hammerShadow.activeSelf);
        Assert.Equal(1, game.scrollingSpeed, 3);
        Assert.Equal(0, Items());
        Engine.Run(1.5);
        Assert.Equal(1, Items());
    }
}
