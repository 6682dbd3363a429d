/*
 * Runs one play session of a scene: it counts score and coins, speeds the game up as the score
 * grows, and handles game over, paid or ad-rewarded continues, pause and scene changes. Other
 * scripts reach it through the static instance set in Awake, and it drives ItemSpawner, Hammer,
 * Track, SoundManager and the ad singletons in turn. On a crash, GameOver freezes scrolling and
 * then does one of two things. It spends a stored heart and resumes after two seconds, or it calls
 * displayGameOver, which banks coins into the "Stars" preference, records the per-scene best and
 * shows the game-over panel after a delay. Persistent totals live only in PlayerPrefs, so each
 * method rereads them.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake, so other scripts can use it only after this object has awoken; each Awake
    /// overwrites it, so the most recently awoken manager is the one reached.
    /// </summary>
    public static GameManager instance;
    /// <summary>
    /// score drives difficulty and the high score. coinsGained holds this run's coins, which are
    /// banked into "Stars" at game over and reset to 0 after a continue.
    /// </summary>
    public int videoCount, score, coinsGained;
    public GameObject track1, track2;
    public GameObject[] hammers;
    public Animator lifeAnimator;
    public GameObject watchVideoHelp;
    public GameObject totalCoins;
    public GameObject scorePanel;
    public Text scoreText, coinsGainedText, currentScoreText, bestScoreText, gameOverTotalCoinsText, gameOverCurrentCoinsText;
    /// <summary>
    /// isGameOver stops displayGameOver from banking coins twice. isContinue allows only one paid
    /// continue per run. isReward limits rewardSuccess to a video started from doWatchVideo.
    /// </summary>
    public bool isReward, isGameOver, isPause, isContinue;
    public GameObject heartIcon;
    public GameObject noAddsButton;
    public GameObject watchVideoButton, continueButton, pausePanel , RateUsPanel , GameOverPanel , Adscrollview , shopPanel;
    public float generatingTime = 1.5f;
    /// <summary>
    /// tempScrSpeed keeps the speed from before GameOver zeroed it, so continueGame can put it
    /// back.
    /// </summary>
    public float scrollingSpeed = 1f , tempScrSpeed;
    /// <summary>
    /// Saved weapon number, mapped onto the hammers array by EnableWeapon.
    /// </summary>
    public int weaponno;

    public Text gameoverscore;
    public Text HighScore;

    private void Awake() {
        instance = this;
        QualitySettings.vSyncCount = 1;
        Application.targetFrameRate = 60;

        // Seeds the one-time video hint flag. A value of 0 means the hint over the watch-video
        // button still shows; doWatchVideo sets it to 1.
        if(!PlayerPrefs.HasKey("VHelp"))
            PlayerPrefs.SetInt("VHelp",0);

        // GetInt returns 0 when the key has never been written.
        weaponno = PlayerPrefs.GetInt("weapons");
        EnableWeapon();
        gameOverTotalCoinsText.text = PlayerPrefs.GetInt("Stars").ToString();

    }

    /// <summary>
    /// Returns true when a stored heart was spent. It consumes the heart, plays the life animation
    /// and schedules the resume, so GameOver skips the game-over screen.
    /// </summary>
    public bool checkLife() {
        if(ItemSpawner.instance.isLife) {
            useHeart();
            lifeAnimator.SetTrigger("life");
            continueGameplay();
            return true;
        }
        return false;
    }
    /// <summary>
    /// Weapon numbers form four groups of six that share the same six hammer objects, so the slot
    /// is (weaponno - 1) mod 6. For example, weapon 14 falls in 13..18 and activates hammers[1],
    /// the same slot as weapon 2. Numbers above 24 activate nothing.
    /// </summary>
    public void EnableWeapon() {
        if(weaponno <= 6) {
            hammers[weaponno - 1].SetActive(true);
        } else if(weaponno > 6 && weaponno <= 12) {
            hammers[weaponno - 7].SetActive(true);
        } else if(weaponno > 12 && weaponno <= 18) {
            hammers[weaponno - 13].SetActive(true);
        } else if(weaponno > 18 && weaponno <= 24) {
            hammers[weaponno - 19].SetActive(true);
        }
    }
    /// <summary>
    /// Keeps the best score for one scene under its own key and returns the larger of the new and
    /// stored scores. It writes only when the new score is strictly higher, so a tie leaves the
    /// preference untouched. The three methods below follow the same pattern.
    /// </summary>
    public int CheckWoodHighScore(int newscore) {
            int existingScore = PlayerPrefs.GetInt("woodscore");
            if (newscore > existingScore) {
                PlayerPrefs.SetInt("woodscore", newscore);
                return newscore;
            } else {
                return existingScore;
            }
    }
    public int CheckIceHighScore(int newscore)
    {
        int existingScore = PlayerPrefs.GetInt("icescore");
        if (newscore > existingScore)
        {
            PlayerPrefs.SetInt("icescore", newscore);
            return newscore;
        }
        else
        {
            return existingScore;
        }
    }
    public int CheckFruitsHighScore(int newscore)
    {
        int existingScore = PlayerPrefs.GetInt("fruitsscore");
        if (newscore > existingScore)
        {
            PlayerPrefs.SetInt("fruitsscore", newscore);
            return newscore;
        }
        else
        {
            return existingScore;
        }
    }
    public int CheckBottleHighScore(int newscore)
    {
        int existingScore = PlayerPrefs.GetInt("bottlescore");
        if (newscore > existingScore)
        {
            PlayerPrefs.SetInt("bottlescore", newscore);
            return newscore;
        }
        else
        {
            return existingScore;
        }
    }
    /// <summary>
    /// Setting Time.timeScale to 0 halts scaled movement and WaitForSeconds coroutines until
    /// unPause restores it.
    /// </summary>
    public void pause() {
        isPause = true;
        SoundManager.instance.PauseSounds();
        Time.timeScale = 0;
        pausePanel.SetActive(true);

    }
    public void unPause() {
        isPause = false;
        SoundManager.instance.UnPauseSounds();
        Time.timeScale = 1f;
         pausePanel.SetActive(false);
    }
    /// <summary>
    /// Restores the time scale before loading because timeScale is global and would otherwise stay
    /// 0 in the next scene.
    /// </summary>
    public void home()
    {
        isPause = false;
        SoundManager.instance.UnPauseSounds();
        Time.timeScale = 1f;
        SceneManager.LoadScene(0);
    }
    public void OnRetryClick()
    {
        isPause = false;
        SoundManager.instance.UnPauseSounds();
        Time.timeScale = 1f;
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }
    public void OnRateUsClick()
    {
        RateUsPanel.SetActive(true);
        Adscrollview.SetActive(false);
    }
    public void OnRateUsClose()
    {
        RateUsPanel.SetActive(false);
        Adscrollview.SetActive(true);
    }
    public void showLeaderBoard()
    {
        Social.ShowLeaderboardUI();
    }
    /// <summary>
    /// Each point also counts as one coin. After updating both labels, it passes the new score to
    /// the difficulty check.
    /// </summary>
    public void increaseScore()
    {
        score++;
        coinsGained++;
        scoreText.text = score.ToString();
        coinsGainedText.text = coinsGained.ToString();
        checkPowerAndSpeed(score);
    }
    public void collectStar(int sc)
    {
        coinsGained += sc;
        coinsGainedText.text = coinsGained.ToString();
    }
    public void collectHeart()
    {
        heartIcon.SetActive(true);
        ItemSpawner.instance.isLife = true;
    }
    public void useHeart()
    {
        heartIcon.SetActive(false);
        ItemSpawner.instance.isLife = false;
    }
    public void checkPowerAndSpeed(int sc) {
        // The speed-up runs on every 7th point. From generatingTime 1.5 and scrollingSpeed 1,
        // each step moves them by 0.1. In float steps the bounds stop generatingTime at about 0.9
        // (score 42) and scrollingSpeed at about 2.0 (score 70).
        if(sc % 7 == 0) {
            if(generatingTime >= 0.9f)
                generatingTime -= 0.1f;
            if(scrollingSpeed <=2f)
                scrollingSpeed += 0.1f;
        }
    }
    /// <summary>
    /// Saves the speed, zeroes it and stops spawning first, so both the heart path and the
    /// game-over path start from a frozen track. waitTime is used only when no heart is left.
    /// </summary>
    public void GameOver(float waitTime)
    {
        tempScrSpeed = scrollingSpeed;
        scrollingSpeed = 0f;
        ItemSpawner.instance.isStop = true;
        if(!checkLife())
        displayGameOver(waitTime);
    }
    public void displayGameOver(float waitTime)
    {
        // This guard makes a second call in the same run do nothing, so coins are added to "Stars"
        // only once; doContinues clears the flag for the next death.
        if (!isGameOver)
        {
            int currentStars = PlayerPrefs.GetInt("Stars");
            PlayerPrefs.SetInt("Stars", currentStars + coinsGained);
            // Build indexes 2 to 5 are the four play scenes. Any other index leaves the score
            // labels unchanged but still banks the coins.
            switch (SceneManager.GetActiveScene().buildIndex)
            {
                case 2://wood
                    gameoverscore.text = score.ToString();
                    HighScore.text = CheckWoodHighScore(score).ToString();
                    break;
                case 3://fruits
                    gameoverscore.text = score.ToString();
                    HighScore.text = CheckFruitsHighScore(score).ToString();
                    break;
                case 4://ice
                    gameoverscore.text = score.ToString();
                    HighScore.text = CheckIceHighScore(score).ToString();
                    break;
                case 5://bottles
                    gameoverscore.text = score.ToString();
                    HighScore.text = CheckBottleHighScore(score).ToString();
                    break;
            }
            // Uses the total read before the SetInt, so the label matches what was stored; for
            // example, 120 stored plus 15 gained shows 135.
            gameOverTotalCoinsText.text = (currentStars + coinsGained).ToString();
            gameOverCurrentCoinsText.text = coinsGained.ToString();
            isGameOver = true;
            isReward = false;
            Hammer.instance.isPlay = false;
            StartCoroutine(showGameOver(waitTime));
        }
    }
    /// <summary>
    /// Runs after waitTime seconds of scaled time. It hides both offer buttons first so checkScores
    /// decides afresh which one to show.
    /// </summary>
    IEnumerator showGameOver(float waitTime)
    {
       yield return new WaitForSeconds(waitTime);
        watchVideoButton.SetActive(false);
        continueButton.SetActive(false);
        checkScores();
        totalCoins.SetActive(true);
        scorePanel.SetActive(false);
        GameOverPanel.SetActive(true);
        Adscrollview.SetActive(true);
        yield return 0;
    }
    /// <summary>
    /// Picks the offers by score. Below 15, players without the remove-ads flag (value 1 in
    /// "cutitads") get an interstitial. A loaded rewarded video is then offered as a button;
    /// otherwise the continue button appears if it is still unused. From 15 up, ad players see the
    /// rewarded video played at once if it is loaded and no continue has been used, and an
    /// interstitial otherwise.
    /// </summary>
    public void checkScores()
    {
        int removeads = PlayerPrefs.GetInt("cutitads");

        if (score < 15)
        {
            if (removeads != 1)
            {
                GameAdds.instance.admobInterstitial();
                noAddsButton.SetActive(true);
            }
            if (VideoAd.instance.rewardBasedVideo.IsLoaded())
            {
                if(PlayerPrefs.GetInt("VHelp") == 0) {
                    watchVideoHelp.SetActive(true);
                }
                watchVideoButton.SetActive(true);
            } else
            {
               if(!isContinue)
                continueButton.SetActive(true);
            }
        }
        else
        {
            if (removeads != 1)
            {
                noAddsButton.SetActive(true);
                if (VideoAd.instance.rewardBasedVideo.IsLoaded() && !isContinue)
                {
                    VideoAd.instance.ShowRewardedVideo();
                } else
                {
                    GameAdds.instance.admobInterstitial();
                }
            }
            // Before the first continue, the continue button is shown. After it, the video button
            // is shown only when a video is loaded.
            if(!isContinue)
                continueButton.SetActive(true);
                else
             {
                if (VideoAd.instance.rewardBasedVideo.IsLoaded())
                {
                    watchVideoButton.SetActive(true);
                }
            }
        }
    }
    /// <summary>
    /// Clears the items now and resumes after two seconds, giving the player a gap before spawning
    /// restarts.
    /// </summary>
    public void continueGameplay()
    {
        ItemSpawner.instance.DestroyAllItems();
        StartCoroutine(continueGame());
    }
    /// <summary>
    /// Restores the speed saved by GameOver and resets the hammer visuals. It depends on GameOver
    /// having set tempScrSpeed first; otherwise the speed becomes the field's default of 0.
    /// </summary>
    IEnumerator continueGame()
    {
        yield return new WaitForSeconds(2f);
        scrollingSpeed = tempScrSpeed;
        Hammer.instance.hamorAnim.speed = 1f;
        Hammer.instance.TrackBreak.SetActive(false);
        Hammer.instance.hammerShadow.SetActive(true);
        ItemSpawner.instance.isStop = false;
        yield return 0;
    }
    /// <summary>
    /// A continue costs 50 stars and works once per run because of isContinue; with fewer stars it
    /// opens the shop instead. For example, 70 stars leaves 20. coinsGained is reset because
    /// displayGameOver already banked this run's coins.
    /// </summary>
    public void doContinues()
    {
        int stars = PlayerPrefs.GetInt("Stars");
        if (stars >= 50)
        {
            if (!isContinue)
            {
                totalCoins.SetActive(false);
                scorePanel.SetActive(true);
                isContinue = true;
                stars -= 50;
                PlayerPrefs.SetInt("Stars", stars);
                gameOverTotalCoinsText.text = PlayerPrefs.GetInt("Stars").ToString();
                
                PlayerPrefs.Save();
                GameOverPanel.SetActive(false);
                Adscrollview.SetActive(false);
                Hammer.instance.isPlay = true;
                Hammer.instance.doContinue();
                isGameOver = false;
               
                track1.GetComponent<Track>().doContinue();
                track2.GetComponent<Track>().doContinue();
                ItemSpawner.instance.DestroyAllItems();
                StartCoroutine(continueGame());
                ItemSpawner.instance.doContinue();
                coinsGained = 0;
                coinsGainedText.text = coinsGained.ToString();
            }
        }
        else
        {
            shopPanel.SetActive(true);
            Adscrollview.SetActive(false);
        }
    }
    /// <summary>
    /// Marks the hint as seen and sets isReward, so only this request triggers the 30-star payout
    /// in rewardSuccess. Videos played automatically by checkScores leave isReward false.
    /// </summary>
    public void doWatchVideo()
    {
        PlayerPrefs.SetInt("VHelp",1);
        watchVideoHelp.SetActive(false);
        watchVideoButton.SetActive(false);
        isReward = true;
        VideoAd.instance.ShowRewardedVideo();
    }
    /// <summary>
    /// Clearing isReward before paying stops a repeated completion callback from paying twice.
    /// </summary>
    public void rewardSuccess()
    {
        if (isReward)
        {
            isReward = false;
            watchVideoButton.SetActive(false);
            buyStars(30);
            // Shows the run's coins plus the 30 reward as this run's earnings; buyStars has
            // already added the 30 to the stored total.
            gameOverCurrentCoinsText.text = (coinsGained + 30).ToString();
        }
    }
    /// <summary>
    /// Stars are added only when the purchase call returns true. The product name is the count
    /// followed by " stars", for example "100 stars".
    /// </summary>
    public void purchaseStars(int no_of_Stars)
    {
        if (Billing.Store.Purchase(no_of_Stars + " stars"))
            buyStars(no_of_Stars);
    }
    public void buyStars(int count)
    {
        int stars = PlayerPrefs.GetInt("Stars");
        PlayerPrefs.SetInt("Stars", stars + count);
        gameOverTotalCoinsText.text = PlayerPrefs.GetInt("Stars").ToString();
        PlayerPrefs.Save();
        
    }
    /// <summary>
    /// Subtracts count from the stored total and saves; the balance check is left to the caller, as
    /// doContinues does for its own cost.
    /// </summary>
    public void useStars(int count)
    {
        int stars = PlayerPrefs.GetInt("Stars");
        PlayerPrefs.SetInt("Stars", stars - count);
        gameOverTotalCoinsText.text = PlayerPrefs.GetInt("Stars").ToString();
        PlayerPrefs.Save();
        
    }
    /// <summary>
    /// Returns true when the first touch is over a UI element, so callers can ignore taps meant for
    /// buttons. Input.GetTouch(0) needs at least one active touch.
    /// </summary>
    public bool uiButton()
    {
        if(!UnityEngine.EventSystems.EventSystem.current.IsPointerOverGameObject(Input.GetTouch(0).fingerId))
        return false;
        else 
        return true;
    }
    /// <summary>
    /// Unity calls this with true when the app goes to the background. Pausing only mid-run keeps
    /// the pause panel from covering the game-over screen.
    /// </summary>
    void OnApplicationPause(bool status)
    {
        if (status && !isGameOver)
        {
            isPause = true;
            SoundManager.instance.PauseSounds();
            Time.timeScale = 0;
            pausePanel.SetActive(true);
        }
    }
    /// <summary>
    /// Keeps the ad list visible only while the game-over panel is shown.
    /// </summary>
    public void gameoverpanelScrollview() {
        if(GameOverPanel.activeInHierarchy) {
            Adscrollview.SetActive(true);
        } else {
            Adscrollview.SetActive(false);
        }
    }
    public void removingScroll() {
        Adscrollview.SetActive(false);
    }

}
