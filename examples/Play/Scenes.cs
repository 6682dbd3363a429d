// The scenes of the game's build, made in code as the engine would load them from the scene files
// (which are not part of this code), one builder per build index. Objects are named after the field
// that holds them, hidden where the scripts show them later; art is left out, so they are blank.
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;

/// <summary>
/// Each builder makes one scene's objects and wires the scripts' fields. SceneManager.LoadScene
/// runs it inside Engine.Load, which wakes the objects only after the builder returns, so every
/// field set here is in place before any Awake or Start reads it.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Must run before the first SceneManager.LoadScene, which looks the index up in the
    /// dictionary; an index with no builder throws KeyNotFoundException, which the host's command
    /// loop prints before going on.
    /// </summary>
    public static void Register()
    {
        // The home scene's own script is not part of this code.
        SceneManager.scenes[0] = () => { };
        SceneManager.scenes[1] = Selection;
        // Build indexes 2 to 5 all get the same objects from Game.
        for (int mode = 2; mode <= 5; mode++)
            SceneManager.scenes[mode] = Game;
    }

    /// <summary>
    /// The GameObject constructor adds the object to Engine.objects. The parent is set before
    /// SetActive(false), whose Wake returns at once for an inactive object, so no Awake runs during
    /// the build. A child of an inactive parent stays out of the engine's scripts even when it is
    /// active itself.
    /// </summary>
    static GameObject Make(string name, bool active = true, GameObject parent = null)
    {
        GameObject made = new GameObject(name);
        if (parent != null)
            made.transform.SetParent(parent.transform);
        if (!active)
            made.SetActive(false);
        return made;
    }

    static Text Label(string name, GameObject parent = null)
    {
        return Make(name, true, parent).AddComponent<Text>();
    }

    /// <summary>
    /// A mode's button: child 0 shows once it is bought, children 1 and 2 until then.
    /// </summary>
    static GameObject ModeButton(string name)
    {
        GameObject mode = Make(name);
        // The children are named after the button plus " child 0" to " child 2", and child != 0
        // leaves only child 0 hidden.
        for (int child = 0; child < 3; child++)
            Make(name + " child " + child, child != 0, mode);
        return mode;
    }

    static void Selection()
    {
        levelselectmanager select = Make("levelselectmanager").AddComponent<levelselectmanager>();
        select.fruitmode = ModeButton("fruitmode");
        select.icemode = ModeButton("icemode");
        select.bottlemode = ModeButton("bottlemode");
        select.TotalStarText = Label("TotalStarText");
        select.popup = Make("popup", false);
        select.toasttext = Label("toasttext", select.popup);
        select.InappPanel = Make("InappPanel", false);
        // Four carts hold the 24 weapons, six each: i / 6 sends 0 to 5 to Cart[0] and 18 to 23 to
        // Cart[3], so index 13 goes to Cart[2]. Stars and locks are active themselves but not in
        // the hierarchy until their cart is shown.
        select.Cart = new GameObject[4];
        select.weaponstars = new GameObject[24];
        select.weaponlocks = new GameObject[24];
        for (int i = 0; i < 4; i++)
            select.Cart[i] = Make("Cart[" + i + "]", false);
        for (int i = 0; i < 24; i++)
        {
            select.weaponstars[i] = Make("weaponstars[" + i + "]", true, select.Cart[i / 6]);
            select.weaponlocks[i] = Make("weaponlocks[" + i + "]", true, select.Cart[i / 6]);
        }
        Make("Accordion").AddComponent<Accordion>();
    }

    static void Game()
    {
        GameManager game = Make("GameManager").AddComponent<GameManager>();
        game.track1 = Make("track1");
        game.track1.AddComponent<Track>();
        game.track2 = Make("track2");
        // The position is set before Engine.Load wakes the scene, so Track's Awake records x = 10
        // as the start that doContinue puts track2 back to, one length of 10 to the right of
        // track1.
        game.track2.AddComponent<Track>().transform.position = new Vector3(10, 0, 0);
        game.hammers = new GameObject[6];
        for (int i = 0; i < 6; i++)
        {
            // The six hammers start inactive, so none of them runs Awake here; Hammer.instance is
            // set when one is first activated. Each hammer has its own TrackBreak, hidden, and
            // hammerShadow, shown.
            game.hammers[i] = Make("hammers[" + i + "]", false);
            Hammer hammer = game.hammers[i].AddComponent<Hammer>();
            hammer.hamorAnim = game.hammers[i].AddComponent<Animator>();
            hammer.TrackBreak = Make("TrackBreak", false, game.hammers[i]);
            hammer.hammerShadow = Make("hammerShadow", true, game.hammers[i]);
        }
        game.lifeAnimator = Make("lifeAnimator").AddComponent<Animator>();
        game.heartIcon = Make("heartIcon", false);
        game.scorePanel = Make("scorePanel");
        game.scoreText = Label("scoreText", game.scorePanel);
        game.coinsGainedText = Label("coinsGainedText", game.scorePanel);
        game.gameOverTotalCoinsText = Label("gameOverTotalCoinsText");
        game.totalCoins = Make("totalCoins", false);
        game.pausePanel = Make("pausePanel", false);
        game.GameOverPanel = Make("GameOverPanel", false);
        game.gameoverscore = Label("gameoverscore", game.GameOverPanel);
        game.HighScore = Label("HighScore", game.GameOverPanel);
        game.currentScoreText = Label("currentScoreText", game.GameOverPanel);
        game.bestScoreText = Label("bestScoreText", game.GameOverPanel);
        game.gameOverCurrentCoinsText = Label("gameOverCurrentCoinsText", game.GameOverPanel);
        game.noAddsButton = Make("noAddsButton", false, game.GameOverPanel);
        game.watchVideoButton = Make("watchVideoButton", false, game.GameOverPanel);
        game.watchVideoHelp = Make("watchVideoHelp", false, game.GameOverPanel);
        game.continueButton = Make("continueButton", false, game.GameOverPanel);
        game.RateUsPanel = Make("RateUsPanel", false);
        game.Adscrollview = Make("Adscrollview", false);
        game.shopPanel = Make("shopPanel", false);

        ItemSpawner spawner = Make("ItemSpawner").AddComponent<ItemSpawner>();
        // The item prefabs are assets, not part of the scene: an inactive holder keeps them out of play.
        GameObject prefabs = Make("prefabs", false);
        // Instantiate gives each copy no parent and the original's own active flag, which is true
        // here, so the copies are active and awake in play while the originals stay hidden under
        // the holder.
        spawner.items = new GameObject[] { Make("items[0]", true, prefabs), Make("items[1]", true, prefabs) };

        // Play starts the music from the first frame, so the host's show command lists bgSound as
        // playing.
        AudioSource music = Make("bgSound").AddComponent<AudioSource>();
        music.clip = new AudioClip { name = "music" };
        music.Play();
        SoundManager sound = Make("SoundManager").AddComponent<SoundManager>();
        sound.totalaudiosourses = new AudioSource[] { Make("totalaudiosourses[0]").AddComponent<AudioSource>(), Make("totalaudiosourses[1]").AddComponent<AudioSource>() };
        sound.ItemSound = new AudioClip[] { new AudioClip { name = "ItemSound[0]" }, new AudioClip { name = "ItemSound[1]" } };
        sound.Weapon = new AudioClip { name = "Weapon" };
        sound.buttonsound = new AudioClip { name = "buttonsound" };
        sound.Bomb = new AudioClip { name = "Bomb" };
        sound.Life = new AudioClip { name = "Life" };
        sound.Star = new AudioClip { name = "Star" };
        sound.PlatformHitsound = new AudioClip { name = "PlatformHitsound" };

        Make("GameAdds").AddComponent<GameAdds>();
        Make("VideoAd").AddComponent<VideoAd>();
        // EventSystem's Awake makes it EventSystem.current, whose IsPointerOverGameObject answers
        // from the overUI flag of the host's touches.
        Make("EventSystem").AddComponent<EventSystem>();
    }
}
