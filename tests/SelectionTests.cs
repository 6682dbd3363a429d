/*
 * Drives the level selection screen of scene 1 through its manager and checks what each action
 * leaves in PlayerPrefs, in the active scene and in which objects are shown. Each test seeds
 * PlayerPrefs before opening, because the screen reads stars, mode locks and weapon keys as it
 * loads; a purchase is judged by the stars taken and the key set to 1, and a shortage by the toast
 * helper.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class SelectionTests : SceneTest
{
    static levelselectmanager Open()
    {
        Load(1);
        return levelselectmanager.share;
    }

    /// <summary>
    /// The toast must show the missing star count, hide within about a second, and only then, by
    /// 1.5 seconds in, open the in-app panel.
    /// </summary>
    static void AssertToast(int stars)
    {
        Assert.True(Shown("popup"));
        Assert.Equal("you don't have " + stars + " stars to unlock this item", Label("toasttext"));
        Engine.Run(1.05);
        Assert.False(Shown("popup"));
        Assert.False(Find("InappPanel").activeSelf);
        Engine.Run(0.5);
        Assert.True(Find("InappPanel").activeSelf);
    }

    [Fact]
    public void OpeningShowsTheStarsBoughtModesAndOnFirstLaunchTheFreeWeapons()
    {
        PlayerPrefs.SetInt("Stars", 120);
        PlayerPrefs.SetInt("flock", 1);
        Open();
        Assert.Equal("120", Label("TotalStarText"));
        Assert.True(Find("fruitmode child 0").activeSelf);
        Assert.False(Find("fruitmode child 1").activeSelf);
        Assert.False(Find("fruitmode child 2").activeSelf);
        Assert.False(Find("icemode child 0").activeSelf);
        // Weapons 1, 7, 13 and 19 (i of 0, 6, 12, 18) start owned with no star or lock icon; for i
        // = 7 the key weapons8 stays 0 and both icons show.
        for (int i = 0; i < 24; i++)
        {
            Assert.Equal(i % 6 == 0 ? 1 : 0, PlayerPrefs.GetInt("weapons" + (i + 1)));
            Assert.Equal(i % 6 != 0, Find("weaponstars[" + i + "]").activeSelf);
            Assert.Equal(i % 6 != 0, Find("weaponlocks[" + i + "]").activeSelf);
        }
    }

    [Fact]
    public void TheDefaultsAreWrittenOnceAndBoughtWeaponsLoseTheirIcons()
    {
        // With weaponss already set, loading must not write the first-launch weapon defaults, so
        // weapons1 stays absent.
        PlayerPrefs.SetInt("weaponss", 1);
        PlayerPrefs.SetInt("weapons2", 1);
        Open();
        Assert.False(PlayerPrefs.HasKey("weapons1"));
        Assert.True(Find("weaponstars[0]").activeSelf);
        Assert.False(Find("weaponstars[1]").activeSelf);
        Assert.False(Find("weaponlocks[1]").activeSelf);
    }

    [Fact]
    public void AModeIsBoughtWithEnoughStarsElseTheToastLeadsToTheInappPanel()
    {
        PlayerPrefs.SetInt("Stars", 600);
        levelselectmanager select = Open();
        // Fruits costs 500 here: 600 less 500 leaves 100, and buying does not open its cart.
        select.FruitsSelected();
        Assert.Equal(1, PlayerPrefs.GetInt("flock"));
        Assert.Equal(100, PlayerPrefs.GetInt("Stars"));
        Assert.Equal("100", Label("TotalStarText"));
        Assert.True(Find("fruitmode child 0").activeSelf);
        Assert.False(Find("fruitmode child 1").activeSelf);
        Assert.False(Shown("Cart[1]"));

        // 100 stars fall short of ice, so its lock stays at 0.
        select.IceSelected();
        Assert.Equal(0, PlayerPrefs.GetInt("ilock"));
        AssertToast(750);
    }

    [Fact]
    public void EachBoughtModeOpensAndClosesItsOwnCart()
    {
        PlayerPrefs.SetInt("flock", 1);
        PlayerPrefs.SetInt("ilock", 1);
        PlayerPrefs.SetInt("block", 1);
        levelselectmanager select = Open();
        // Modes map in this order to Cart[0] through Cart[3]; wood needs no lock key to open.
        Action[] modes = { select.WoodSelected, select.FruitsSelected, select.IceSelected, select.BottleSelected };
        for (int mode = 0; mode < 4; mode++)
        {
            modes[mode]();
            for (int cart = 0; cart < 4; cart++)
                Assert.Equal(cart == mode, Shown("Cart[" + cart + "]"));
            select.BackButtonClicked();
            Assert.False(Shown("Cart[" + mode + "]"));
        }
    }

    [Fact]
    public void AWeaponIsBoughtWithStarsThenPlaysInItsGroupsScene()
    {
        PlayerPrefs.SetInt("Stars", 100);
        levelselectmanager select = Open();
        // Weapon 8 takes all 100 stars and the screen stays on scene 1; calling it again once
        // owned starts the round instead.
        select.UnlockHameer(8);
        Assert.Equal(1, PlayerPrefs.GetInt("weapons8"));
        Assert.Equal(0, PlayerPrefs.GetInt("Stars"));
        Assert.False(Find("weaponstars[7]").activeSelf);
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);

        select.UnlockHameer(9);
        Assert.Equal(0, PlayerPrefs.GetInt("weapons9"));
        AssertToast(250);

        select.UnlockHameer(8);
        Assert.Equal(8, PlayerPrefs.GetInt("weapons"));
        Assert.Equal(3, SceneManager.GetActiveScene().buildIndex);
        Assert.True(Shown("hammers[1]"));
    }

    [Theory]
    [InlineData(1, 2)]
    [InlineData(7, 3)]
    [InlineData(13, 4)]
    [InlineData(19, 5)]
    public void AFreeWeaponLoadsItsGroupsScene(int weapon, int scene)
    {
        // The first weapon of each group of six opens scene 2 plus its group number, e.g. 13 gives
        // 2 + 12 / 6 = 4.
        Open().UnlockHameer(weapon);
        Assert.Equal(weapon, PlayerPrefs.GetInt("weapons"));
        Assert.Equal(scene, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void TheInappPanelOpensAndStarsAreCredited()
    {
        levelselectmanager select = Open();
        select.oninappclicked();
        Assert.True(Shown("InappPanel"));
        // From no stars, 50 is stored, AddExtraStars brings the count to 150, and buyStars1(100)
        // takes it to 250.
        select.ReducingInappValue(50);
        Assert.Equal(50, PlayerPrefs.GetInt("Stars"));
        select.AddExtraStars();
        Assert.Equal("150", Label("TotalStarText"));
        select.buyStars1(100);
        Assert.Equal(250, PlayerPrefs.GetInt("Stars"));
        Assert.Equal("250", Label("TotalStarText"));
        // Closing the panel rereads the stored count, so the label follows a value set outside the
        // screen.
        PlayerPrefs.SetInt("Stars", 300);
        select.OnInappClose();
        Assert.Equal("300", Label("TotalStarText"));
        Assert.False(Shown("InappPanel"));
    }

    [Fact]
    public void HomeLoadsSceneZero()
    {
        Open().HomeButtonClicked();
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
        // Scene 0 leaves no objects in the engine.
        Assert.Empty(Engine.objects);
    }
}
