/*
 * Drives whole game rounds through the engine's loop. Each test starts a round with Play, moves
 * time on with Engine.Run or Engine.Frame in fixed frames of 1/60 s, and calls GameManager's
 * methods as its buttons would. It then checks saved ints, labels, which objects are active in the
 * hierarchy, and the lines that the ad, store and leaderboard classes print. Engine.Run rounds
 * seconds to whole frames, so 1.45 s is 87 frames and 0.1 s is 6, and the timing checks sit a few
 * frames either side of each threshold. Saved ints carry over between rounds within a test, and
 * some checks add them up.
 */
using Billing;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class GameTests : SceneTest
{
    [Fact]
    public void StartingARoundShowsTheWeaponSpawnsItemsAndScrollsTheTrack()
    {
        PlayerPrefs.SetInt("Stars", 40);
        // Weapon 9 lands on hammers[2], in line with the theory below, where 6, 7 and 24 land on
        // hammers[5], [0] and [5]: one hammer for each place in a group of six.
        Play(3, 9);
        Assert.Equal(60, Application.targetFrameRate);
        Assert.Equal(0, PlayerPrefs.GetInt("VHelp"));
        Assert.True(Shown("hammers[2]"));
        Assert.Same(Find("hammers[2]").GetComponent<Hammer>(), Hammer.instance);
        Assert.Single(Engine.objects.FindAll(found => found.name.StartsWith("hammers[") && found.activeSelf));
        // The coins label shows the saved Stars of 40 as the round starts.
        Assert.Equal("40", Label("gameOverTotalCoinsText"));

        // At one item per 1.5 s, 87 frames (1.45 s) spawn nothing and 6 more (1.55 s) spawn the
        // first. The spawner's timer restarts at that spawn, so the next 90 frames bring the
        // second item.
        Engine.Run(1.45);
        Assert.Equal(0, Items());
        Engine.Run(0.1);
        Assert.Equal(1, Items());
        // 93 frames of 1/60 s at speed 1 move track1 from 0 to -1.55 and track2 from 10 to 8.45;
        // float steps need the precision of 2.
        Assert.Equal(-1.55f, X("track1"), 2);
        Assert.Equal(10 - 1.55f, X("track2"), 2);
        Engine.Run(1.5);
        Assert.Equal(2, Items());

        // With VHelp already 1, a new round leaves it at 1.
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
        // 96 frames, past the first item at 1.5 s; then the heart is collected.
        Engine.Run(1.6);
        game.collectHeart();
        Assert.True(Shown("heartIcon"));

        // The held heart takes the game over: the icon hides, isLife clears, the life trigger is
        // set and the items are gone.
        game.GameOver(1);
        Assert.False(Shown("heartIcon"));
        Assert.False(ItemSpawner.instance.isLife);
        Assert.Contains("life", game.lifeAnimator.triggers);
        Assert.Equal(0, Items());
        float stoppedAt = X("track1");
        // 114 frames with the track and the spawner stopped; 12 more frames pass two seconds, and
        // the speed is back to 1.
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
        // After 177 frames and one point, the hammer is put in the states a continue must undo: a
        // trigger, animator speed 0, TrackBreak shown and the shadow hidden.
        Engine.Run(2.95);
        game.increaseScore();
        Hammer.instance.hamorAnim.SetTrigger("hit");
        Hammer.instance.hamorAnim.speed = 0;
        Hammer.instance.TrackBreak.SetActive(true);
        Hammer.instance.hammerShadow.SetActive(false);
        game.GameOver(1);
        Engine.Run(1.1);
        Assert.True(Shown("GameOverPanel"));
        // Game over adds the round's one point to the 100 saved coins.
        Assert.Equal(101, PlayerPrefs.GetInt("Stars"));

        // The continue takes 50 of the 101.
        game.doContinues();
        Assert.Equal(51, PlayerPrefs.GetInt("Stars"));
        Assert.False(Shown("GameOverPanel"));
        Assert.False(Shown("totalCoins"));
        Assert.True(Shown("scorePanel"));
        Assert.Equal("0", Label("coinsGainedText"));
        Assert.Equal(0, Items());
        // Both tracks are back at the positions their Awake recorded, 0 and 10, and Rebind has
        // cleared the trigger.
        Assert.Equal(0, X("track1"));
        Assert.Equal(10, X("track2"));
        Assert.Empty(Hammer.instance.hamorAnim.triggers);
        Assert.True(Hammer.instance.isPlay);

        // After 126 frames the hammer's state is undone and the speed is 1, but there is no item
        // yet; the next 90 frames bring one.
        Engine.Run(2.1);
        Assert.Equal(1f, Hammer.instance.hamorAnim.speed);
        Assert.False(Hammer.instance.TrackBreak.activeSelf);
        Assert.True(Hammer.instance.hammerShadow.activeSelf);
        Assert.Equal(1, game.scrollingSpeed, 3);
        Assert.Equal(0, Items());
        Engine.Run(1.5);
        Assert.Equal(1, Items());
    }

    [Fact]
    public void PointsAndStarsCountAndEverySeventhPointSpeedsUp()
    {
        GameManager game = Play();
        // Six points leave the spawn interval at 1.5; the seventh lowers it by 0.1 to 1.4 and
        // raises the speed by 0.1 to 1.1. The coins count both: 7 points and 5 stars make 12.
        for (int point = 0; point < 6; point++)
            game.increaseScore();
        Assert.Equal(1.5f, game.generatingTime);
        game.increaseScore();
        game.collectStar(5);
        Assert.Equal("7", Label("scoreText"));
        Assert.Equal("12", Label("coinsGainedText"));
        Assert.Equal(1.4f, game.generatingTime, 3);
        Assert.Equal(1.1f, game.scrollingSpeed, 3);
    }

    [Fact]
    public void TheSpeedUpStopsAtItsBounds()
    {
        GameManager game = Play();
        // 140 points are 20 speed-ups, more than the 6 steps down from 1.5 and the 10 up from 1
        // that reach the bounds.
        for (int point = 0; point < 7 * 20; point++)
            game.increaseScore();
        // In float steps of 0.1 the bounds (>= 0.9, <= 2) stop them at 0.9 and 2.
        Assert.Equal(0.9f, game.generatingTime, 3);
        Assert.Equal(2f, game.scrollingSpeed, 3);
    }

    [Fact]
    public void PausingStopsTimeAndSoundsAndResumingUndoesIt()
    {
        PlayerPrefs.SetInt("SUC", 1);
        GameManager game = Play();
        AudioSource effects = SoundManager.instance.totalaudiosourses[1];
        // The click makes the effects source play, so the pause can mark it paused;
        // AudioSource.Pause sets paused only on a source that is playing.
        SoundManager.instance.MakeButtonClickSound();
        game.pause();
        Assert.Equal(0, Time.timeScale);
        Assert.True(Shown("pausePanel"));
        Assert.True(effects.paused);
        Assert.Equal(0, Find("bgSound").GetComponent<AudioSource>().volume);
        // With timeScale 0 each frame's deltaTime is 0, so 120 frames neither spawn an item nor
        // move the track.
        Engine.Run(2);
        Assert.Equal(0, Items());
        Assert.Equal(0, X("track1"));

        game.unPause();
        Assert.Equal(1, Time.timeScale);
        Assert.False(Shown("pausePanel"));
        Assert.True(effects.isPlaying);
        Assert.Equal(1, Find("bgSound").GetComponent<AudioSource>().volume);

        // The app's pause message pauses the game just as the button does.
        Engine.SendMessage("OnApplicationPause", true);
        Assert.Equal(0, Time.timeScale);
        Assert.True(Shown("pausePanel"));
    }

    [Fact]
    public void TheAppPausingDoesNothingAfterGameOverAndStoppedTimeStallsItsWait()
    {
        GameManager game = Play();
        game.GameOver(1);
        // After game over the app's pause message changes nothing.
        Engine.SendMessage("OnApplicationPause", true);
        Assert.False(Shown("pausePanel"));
        Assert.Equal(1, Time.timeScale);

        // The pause button still stops time. Coroutine waits count scaled time, so the game-over
        // panel stays hidden through 120 paused frames and shows 63 frames after unpausing, past
        // the wait of between 0.95 and 1.05 s that the next test pins down.
        game.pause();
        Engine.Run(2);
        Assert.False(Shown("GameOverPanel"));
        game.unPause();
        Engine.Run(1.05);
        Assert.True(Shown("GameOverPanel"));
    }

    [Fact]
    public void HomeAndRetryRunTimeAgainAndLoadTheirScene()
    {
        GameManager game = Play(4, 13);
        game.pause();
        // Retry from the paused game sets time running and reloads scene 4, which builds a new
        // GameManager that now holds instance.
        game.OnRetryClick();
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(4, SceneManager.GetActiveScene().buildIndex);
        Assert.NotSame(game, GameManager.instance);

        GameManager.instance.pause();
        // Home also restarts time and loads scene 0, whose builder makes nothing.
        GameManager.instance.home();
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void GameOverAddsTheCoinsOnceAndShowsTheScoresThenThePanel()
    {
        PlayerPrefs.SetInt("Stars", 10);
        GameManager game = Play();
        Engine.Run(1.6);
        for (int point = 0; point < 3; point++)
            game.increaseScore();
        game.GameOver(1);
        // A second display call adds nothing: 10 saved plus 3 points stays 13.
        game.displayGameOver(1);
        Assert.Equal(13, PlayerPrefs.GetInt("Stars"));
        Assert.Equal("13", Label("gameOverTotalCoinsText"));
        Assert.Equal("3", Label("gameoverscore"));
        Assert.Equal("3", Label("HighScore"));
        // The best score is saved under woodscore, the key that the theory below ties to scene 2.
        Assert.Equal(3, PlayerPrefs.GetInt("woodscore"));
        Assert.False(Hammer.instance.isPlay);
        float stoppedAt = X("track1");
        // The panel is still hidden after 57 frames and shown after 63. The track stays put, and
        // with no heart held, the item spawned at 1.5 s stays.
        Engine.Run(0.95);
        Assert.False(Shown("GameOverPanel"));

        Engine.Run(0.1);
        Assert.Equal(stoppedAt, X("track1"));
        Assert.Equal(1, Items());
        Assert.True(Shown("GameOverPanel"));
        Assert.True(Shown("totalCoins"));
        Assert.False(Shown("scorePanel"));
        Assert.True(Shown("Adscrollview"));
    }

    [Theory]
    [InlineData(2, "woodscore")]
    [InlineData(3, "fruitsscore")]
    [InlineData(4, "icescore")]
    [InlineData(5, "bottlescore")]
    public void EachModeKeepsItsOwnBestScore(int scene, string key)
    {
        PlayerPrefs.SetInt(key, 10);
        // 6 * scene - 11 gives weapons 1, 7, 13 and 19 for scenes 2 to 5.
        GameManager game = Play(scene, 6 * scene - 11);
        game.increaseScore();
        game.GameOver(0);
        Assert.Equal("1", Label("gameoverscore"));
        Assert.Equal("10", Label("HighScore"));
        Assert.Equal(10, PlayerPrefs.GetInt(key));
    }

    /// <summary>
    /// Ends a round of the given points. The optional continue starts from exactly 50 coins, pays
    /// them all and runs 2.1 s to let play resume. The closing frame lets yielded coroutines go on,
    /// since a coroutine never resumes on the frame it yielded in.
    /// </summary>
    static GameManager RoundOver(int points, bool continued = false)
    {
        GameManager game = Play();
        if (continued)
        {
            PlayerPrefs.SetInt("Stars", 50);
            game.GameOver(0);
            game.doContinues();
            Engine.Run(2.1);
        }
        for (int point = 0; point < points; point++)
            game.increaseScore();
        game.GameOver(0);
        Engine.Frame();
        return game;
    }

    [Fact]
    public void CheckScoresPicksTheGameOverButtons()
    {
        // 14 points bring an interstitial and the no-ads, watch-video and help buttons, but no
        // continue.
        RoundOver(14);
        Assert.Contains("interstitial shown", output.ToString());
        Assert.True(Shown("noAddsButton"));
        Assert.True(Shown("watchVideoButton"));
        Assert.True(Shown("watchVideoHelp"));
        Assert.False(Shown("continueButton"));

        output.GetStringBuilder().Clear();
        // 15 points play the rewarded video instead and offer a continue. The video's reward
        // grants nothing because doWatchVideo did not ask for it, so the saved coins are just the
        // two rounds' points, 14 + 15.
        RoundOver(15);
        Assert.Contains("rewarded video", output.ToString());
        Assert.Equal(14 + 15, PlayerPrefs.GetInt("Stars"));
        Assert.True(Shown("continueButton"));
        Assert.False(Shown("watchVideoButton"));

        output.GetStringBuilder().Clear();
        // After a continue, the same 15 points bring the interstitial and no second continue.
        RoundOver(15, true);
        Assert.Contains("interstitial shown", output.ToString());
        Assert.DoesNotContain("rewarded video", output.ToString());
        Assert.False(Shown("continueButton"));
        Assert.True(Shown("watchVideoButton"));

        output.GetStringBuilder().Clear();
        // With both keys set, a round of 0 points prints nothing and hides the no-ads and help
        // buttons.
        PlayerPrefs.SetInt("cutitads", 1);
        PlayerPrefs.SetInt("VHelp", 1);
        RoundOver(0);
        Assert.Equal("", output.ToString());
        Assert.False(Shown("noAddsButton"));
        Assert.False(Shown("watchVideoHelp"));
        Assert.True(Shown("watchVideoButton"));
    }

    [Fact]
    public void AContinueNeedsFiftyCoinsAndHappensOnceARound()
    {
        // 49 coins is one short, so the continue opens the shop instead of the ad list and is not
        // taken.
        PlayerPrefs.SetInt("Stars", 49);
        GameManager game = RoundOver(0);
        game.doContinues();
        Assert.True(Shown("shopPanel"));
        Assert.False(Shown("Adscrollview"));
        Assert.False(game.isContinue);

        PlayerPrefs.SetInt("Stars", 100);
        // With 100 coins the continue costs 50. The second game over of the same round gets no
        // further continue, which leaves 50 coins and the panel shown.
        game.doContinues();
        game.GameOver(0);
        Engine.Frame();
        game.doContinues();
        Assert.Equal(50, PlayerPrefs.GetInt("Stars"));
        Assert.True(Shown("GameOverPanel"));
    }

    [Fact]
    public void AWatchedVideoGrantsThirtyCoinsOnce()
    {
        // Two points save 2 coins; the video adds 30 to make 32 and sets VHelp, and a second
        // reward call adds nothing.
        GameManager game = RoundOver(2);
        game.doWatchVideo();
        Assert.Equal(32, PlayerPrefs.GetInt("Stars"));
        Assert.Equal("32", Label("gameOverCurrentCoinsText"));
        Assert.Equal(1, PlayerPrefs.GetInt("VHelp"));
        Assert.False(Shown("watchVideoButton"));
        Assert.False(Shown("watchVideoHelp"));
        game.rewardSuccess();
        Assert.Equal(32, PlayerPrefs.GetInt("Stars"));
    }

    [Fact]
    public void TheShopCreditsOnlyAPaidPurchase()
    {
        PlayerPrefs.SetInt("Stars", 10);
        GameManager game = Play();
        // The store answers unpaid until answerPaid is set, so the first purchase changes nothing.
        game.purchaseStars(100);
        Assert.Equal(10, PlayerPrefs.GetInt("Stars"));
        Assert.Equal("10", Label("gameOverTotalCoinsText"));

        Store.answerPaid = true;
        game.purchaseStars(100);
        Assert.Equal(110, PlayerPrefs.GetInt("Stars"));
        // 110 less 60 leaves 50 on the label.
        game.useStars(60);
        Assert.Equal("50", Label("gameOverTotalCoinsText"));
    }

    [Fact]
    public void TheLeaderboardOpens()
    {
        Play().showLeaderBoard();
        Assert.Contains("leaderboard: opened", output.ToString());
    }

    [Fact]
    public void TheRateUsPanelAndTheAdListSwapAndFollowTheGameOverPanel()
    {
        GameManager game = Play();
        game.OnRateUsClick();
        Assert.True(Shown("RateUsPanel"));
        Assert.False(Shown("Adscrollview"));
        game.OnRateUsClose();
        Assert.False(Shown("RateUsPanel"));
        Assert.True(Shown("Adscrollview"));
        // The ad list shows only while the game-over panel is active.
        game.gameoverpanelScrollview();
        Assert.False(Shown("Adscrollview"));
        game.GameOverPanel.SetActive(true);
        game.gameoverpanelScrollview();
        Assert.True(Shown("Adscrollview"));
        game.removingScroll();
        Assert.False(Shown("Adscrollview"));
    }

    [Fact]
    public void UiButtonTellsWhetherTheTouchIsOverTheUi()
    {
        GameManager game = Play();
        Input.touches.Add(new Touch { overUI = true });
        Assert.True(game.uiButton());
        // Replacing the touch with a default one, whose overUI is false, turns the answer false.
        Input.touches[0] = new Touch();
        Assert.False(game.uiButton());
    }
}
