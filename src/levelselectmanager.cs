/*
 * Drives a selection screen where a star balance saved in PlayerPrefs is spent to unlock three
 * star-priced modes and 24 weapons, and where an owned entry opens its cart panel or gameplay
 * scene. Start seeds the weapon flags on first launch, shows modes bought earlier and hides the
 * markers of owned weapons. Each select handler rereads the balance, then buys when it can pay or
 * starts the toast coroutine, which shows the shortfall and then opens the purchase panel. A press
 * on an item already owned records the choice and moves on. The static share field exposes the
 * running instance to other scripts.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections;

public class levelselectmanager : MonoBehaviour
{
    /// <summary>
    /// Set in Start; other scripts reach this instance through it.
    /// </summary>
    public static levelselectmanager share;
    public bool levelunlocked;
    public int totalstars;
    public bool fruitlocked;
    public bool icelocked;
    public bool bottlelocked;
    public GameObject fruitmode;
    public GameObject icemode;
    public GameObject bottlemode;
    public GameObject popup;
    public GameObject InappPanel;
    /// <summary>
    /// Indexed by mode number minus one: ChoseCart activates Cart[0] to Cart[3] for modes 1 to 4,
    /// and BackButtonClicked hides Cart[cartno - 1].
    /// </summary>
    public GameObject[] Cart;
    /// <summary>
    /// weaponstars and weaponlocks are both indexed by weapon number minus one and need 24 entries
    /// each, since LockChecking and UnlockHameer touch indices 0 to 23.
    /// </summary>
    public GameObject[] weaponstars;
    public GameObject[] weaponlocks;
    /// <summary>
    /// Mode number last read by ChoseCart; BackButtonClicked depends on ChoseCart having run first
    /// to set it.
    /// </summary>
    int cartno;
    /// <summary>
    /// Star prices of the fruit, ice and bottle modes; the matching Selected handlers compare the
    /// saved balance against them.
    /// </summary>
    int fruitstars = 500;
    int icestars = 750;
    int bottlestars = 1000;
    /// <summary>
    /// Price that toast puts in its message; each failed purchase sets it just before starting the
    /// coroutine.
    /// </summary>
    int reqstars;
    public Text TotalStarText, toasttext;
    public bool cartid;
    public GameObject[] modestars;
    /// <summary>
    /// Created once and reused by every toast run: half a second and one second.
    /// </summary>
    WaitForSeconds shortwait = new WaitForSeconds(0.5f);
    WaitForSeconds longwait = new WaitForSeconds(1f);
    void Start()
    {
        // Both settings are global to the application, not limited to this scene.
        QualitySettings.vSyncCount = 1;
        Application.targetFrameRate = 60;
        share = this;
        // Resets the chosen mode to 1 on every load; each mode's select handler stores its own
        // number before ChoseCart reads it.
        PlayerPrefs.SetInt("imode", 1);
        // GetInt yields 0 when Stars has never been saved, so a first launch shows a balance of 0.
        totalstars = PlayerPrefs.GetInt("Stars");
        TotalStarText.text = "" + totalstars;
        // weaponss acts as a marker: it is missing only before the first launch, and setting it at
        // the end of this block keeps later loads from resetting weapons already bought.
        if (!PlayerPrefs.HasKey("weaponss"))
        {
            // Weapons come in four groups of six; the first of each group (1, 7, 13 and 19) starts
            // owned, matching the UnlockHameer cases that load a scene without any price check.
            PlayerPrefs.SetInt("weapons1",1);
            PlayerPrefs.SetInt("weapons2", 0);
            PlayerPrefs.SetInt("weapons3", 0);
            PlayerPrefs.SetInt("weapons4", 0);
            PlayerPrefs.SetInt("weapons5", 0);
            PlayerPrefs.SetInt("weapons6", 0);
            PlayerPrefs.SetInt("weapons7", 1);
            PlayerPrefs.SetInt("weapons8", 0);
            PlayerPrefs.SetInt("weapons9", 0);
            PlayerPrefs.SetInt("weapons10", 0);
            PlayerPrefs.SetInt("weapons11", 0);
            PlayerPrefs.SetInt("weapons12", 0);
            PlayerPrefs.SetInt("weapons13", 1);
            PlayerPrefs.SetInt("weapons14", 0);
            PlayerPrefs.SetInt("weapons15", 0);
            PlayerPrefs.SetInt("weapons16", 0);
            PlayerPrefs.SetInt("weapons17", 0);
            PlayerPrefs.SetInt("weapons18", 0);
            PlayerPrefs.SetInt("weapons19", 1);
            PlayerPrefs.SetInt("weapons20", 0);
            PlayerPrefs.SetInt("weapons21", 0);
            PlayerPrefs.SetInt("weapons22", 0);
            PlayerPrefs.SetInt("weapons23", 0);
            PlayerPrefs.SetInt("weapons24", 0);
            PlayerPrefs.SetInt("weaponss",1);

        }
        // A mode bought in an earlier session is shown in its unlocked state: child 0 on, children
        // 1 and 2 off. All three mode objects need this same three-child layout.
        if (PlayerPrefs.GetInt("flock") == 1)
        {
            fruitmode.transform.GetChild(0).gameObject.SetActive(true);
            fruitmode.transform.GetChild(1).gameObject.SetActive(false);
            fruitmode.transform.GetChild(2).gameObject.SetActive(false);
        }
        if (PlayerPrefs.GetInt("ilock") == 1)
        {
            icemode.transform.GetChild(0).gameObject.SetActive(true);
            icemode.transform.GetChild(1).gameObject.SetActive(false);
            icemode.transform.GetChild(2).gameObject.SetActive(false);
        }
        if (PlayerPrefs.GetInt("block") == 1)
        {
            bottlemode.transform.GetChild(0).gameObject.SetActive(true);
            bottlemode.transform.GetChild(1).gameObject.SetActive(false);
            bottlemode.transform.GetChild(2).gameObject.SetActive(false);
        }
        // Runs after the seeding block so that a first launch already shows the four starting
        // weapons without markers.
        LockChecking();
    }
    public void HomeButtonClicked()
    {
        // Loads the scene at build index 0.
        SceneManager.LoadScene(0);
    }
    public void BackButtonClicked()
    {
        // cartid goes back to false along with hiding the cart that ChoseCart opened.
        cartid = false;
        Cart[cartno - 1].SetActive(false);
    }
    /// <summary>
    /// Shows the shortfall text for one second, waits half a second with nothing shown, then opens
    /// the purchase panel. Example: a fruit mode press with 320 stars sets reqstars to 500, so the
    /// text says 500 stars are needed.
    /// </summary>
    IEnumerator toast()
    {
        toasttext.text = "you don't have " + reqstars+" stars to unlock this item";
        popup.SetActive(true);      
        yield return longwait;
        popup.SetActive(false);
        yield return shortwait;
        InappPanel.SetActive(true);
    }
    public void OnInappClose()
    {
        // Reads Stars from PlayerPrefs rather than totalstars, so the label shows whatever balance
        // the purchase panel left saved; totalstars itself stays as it was until a select handler
        // rereads it.
        TotalStarText.text = "" + PlayerPrefs.GetInt("Stars");
        InappPanel.SetActive(false);
    }
    public void oninappclicked()
    {
        InappPanel.SetActive(true);
    }
    public void WoodSelected()
    {
        // Wood is mode 1; it has no price and no lock flag, so it always opens its cart.
        PlayerPrefs.SetInt("imode", 1);
        ChoseCart();
    }
    /// <summary>
    /// While flock is 0, a press only buys the mode if affordable; a later press, with flock at 1,
    /// stores mode 2 and opens the cart. Example: 620 stars buys it and leaves 120, shown at once;
    /// 480 stars fails and the toast reports 500.
    /// </summary>
    public void FruitsSelected()
    {
        totalstars = PlayerPrefs.GetInt("Stars");
        if (PlayerPrefs.GetInt("flock") == 0)
        {
            if (totalstars >= fruitstars)
            {
                // Setting flock to 1 sends the next press to the else branch, which opens the
                // cart.
                PlayerPrefs.SetInt("flock", 1);
                totalstars -= fruitstars;
                PlayerPrefs.SetInt("Stars", totalstars);
                TotalStarText.text = "" + totalstars;
                fruitmode.transform.GetChild(0).gameObject.SetActive(true);
                fruitmode.transform.GetChild(1).gameObject.SetActive(false);
                fruitmode.transform.GetChild(2).gameObject.SetActive(false);
            }
            else
            {
                reqstars = fruitstars;
                // reqstars is set first because toast builds its text before its first yield, as
                // soon as the coroutine starts.
                StartCoroutine(toast());
            }
        }
        else
        {
            // ChoseCart reads imode back from PlayerPrefs, so it must be stored before the call.
            PlayerPrefs.SetInt("imode", 2);
            ChoseCart();
        }
    }
    /// <summary>
    /// Same flow as FruitsSelected, using the ilock flag, a price of 750 and mode 3.
    /// </summary>
    public void IceSelected()
    {
        totalstars = PlayerPrefs.GetInt("Stars");
        if (PlayerPrefs.GetInt("ilock") == 0)
        {
            if (totalstars >= icestars)
            {
                PlayerPrefs.SetInt("ilock", 1);
                totalstars -= icestars;
                PlayerPrefs.SetInt("Stars", totalstars);
                TotalStarText.text = "" + totalstars;
                icemode.transform.GetChild(0).gameObject.SetActive(true);
                icemode.transform.GetChild(1).gameObject.SetActive(false);
                icemode.transform.GetChild(2).gameObject.SetActive(false);
            }
            else
            {
                reqstars = icestars;
                // The toast text is built at once from reqstars, here the ice price of 750.
                StartCoroutine(toast());
            }
        }
        else
        {
            PlayerPrefs.SetInt("imode", 3);
            ChoseCart();
        }
    }
    /// <summary>
    /// Same flow as FruitsSelected, using the block flag, a price of 1000 and mode 4.
    /// </summary>
    public void BottleSelected()
    {
        totalstars = PlayerPrefs.GetInt("Stars");
        if (PlayerPrefs.GetInt("block") == 0)
        {
            if (totalstars >= bottlestars)
            {
                PlayerPrefs.SetInt("block", 1);
                totalstars -= bottlestars;
                PlayerPrefs.SetInt("Stars", totalstars);
                TotalStarText.text = "" + totalstars;
                bottlemode.transform.GetChild(0).gameObject.SetActive(true);
                bottlemode.transform.GetChild(1).gameObject.SetActive(false);
                bottlemode.transform.GetChild(2).gameObject.SetActive(false);
            }
            else
            {
                reqstars = bottlestars;
                // The toast text is built at once from reqstars, here the bottle price of 1000.
                StartCoroutine(toast());
            }
        }
        else
        {
            PlayerPrefs.SetInt("imode", 4);
            ChoseCart();
        }
    }
    /// <summary>
    /// Subtracts from the in-memory totalstars, not a fresh read, so callers load totalstars from
    /// Stars first and check the price, as UnlockHameer does; this method subtracts without
    /// checking.
    /// </summary>
    public void ConsumingStars(int value)
    {
        totalstars -= value;
        PlayerPrefs.SetInt("Stars", totalstars);
        TotalStarText.text = "" + totalstars;
    }
    /// <summary>
    /// Maps the saved mode to a cart: 1 always opens Cart[0], while 2 to 4 open Cart[1] to Cart[3]
    /// only when their lock flag is 1. Any other value leaves cartid and the carts unchanged, yet
    /// cartno still takes that value.
    /// </summary>
    public void ChoseCart()
    {
        cartno = PlayerPrefs.GetInt("imode");
        switch (cartno)
        {
            case 1:
                cartid = true;
                Cart[0].SetActive(true);
                break;
            case 2:
                if (PlayerPrefs.GetInt("flock") == 1)
                {
                    cartid = true;
                    Cart[1].SetActive(true);
                }
                break;
            case 3:
                if (PlayerPrefs.GetInt("ilock") == 1)
                {
                    cartid = true;
                    Cart[2].SetActive(true);
                }
                break;
            case 4:
                if (PlayerPrefs.GetInt("block") == 1)
                {
                    cartid = true;
                    Cart[3].SetActive(true);
                }
                break;
        }
    }
    /// <summary>
    /// Only hides markers for owned weapons and never turns any back on, so a weapon whose flag is
    /// 0 keeps the state the scene gave it.
    /// </summary>
    public void LockChecking()
    {
        for (int i = 1; i < 25; i++)
        {
            // Keys run from weapons1 to weapons24, matching array indices 0 to 23.
            if (PlayerPrefs.GetInt("weapons" + i) == 1)
            {
                weaponstars[i - 1].SetActive(false);
                weaponlocks[i - 1].SetActive(false);
            }
        }
    }
    /// <summary>
    /// Adds value to the in-memory total and saves it without touching TotalStarText; OnInappClose
    /// later refreshes the label from Stars.
    /// </summary>
    public void ReducingInappValue(int value)
    {
        totalstars += value;
        PlayerPrefs.SetInt("Stars", totalstars);
    }
    /// <summary>
    /// Adds a fixed 100 stars and updates the saved balance and the label together.
    /// </summary>
    public void AddExtraStars()
    {
        totalstars += 100;
        PlayerPrefs.SetInt("Stars", totalstars);
        TotalStarText.text = "" + totalstars;
    }
    /// <summary>
    /// Works from the saved Stars value instead of totalstars, and PlayerPrefs.Save writes the new
    /// balance to storage at once; totalstars is left unchanged until a select handler rereads it.
    /// </summary>
    public void buyStars1(int count)
    {
        int tempStars = PlayerPrefs.GetInt("Stars");
        PlayerPrefs.SetInt("Stars", (tempStars + count));
        TotalStarText.text = PlayerPrefs.GetInt("Stars").ToString();
        PlayerPrefs.Save();
    }
    /// <summary>
    /// Handles a press on weapon Weaponno, 1 to 24. Weapons 1, 7, 13 and 19 go straight to their
    /// scene. Any other weapon that is not yet owned is bought when affordable, marked owned and
    /// has its markers hidden without leaving the screen; once owned, a press stores the weapon
    /// number and loads the scene for its group.
    /// </summary>
    public void UnlockHameer(int Weaponno)
    {
        // Fresh read so that the price checks and ConsumingStars work from the saved balance.
        totalstars = PlayerPrefs.GetInt("Stars");
        // Prices repeat in each group of six: 100, 250, 500, 750 and 1000 for the second to sixth
        // weapon. Scenes 2, 3, 4 and 5 serve weapons 1 to 6, 7 to 12, 13 to 18 and 19 to 24.
        switch (Weaponno)
        {
            case 1:
                weaponstars[0].SetActive(false);
                weaponlocks[0].SetActive(false);
                // The bare weapons key holds the chosen weapon number, apart from the numbered
                // ownership flags.
                PlayerPrefs.SetInt("weapons", Weaponno);
                SceneManager.LoadScene(2);
                break;
            case 2:
                if (PlayerPrefs.GetInt("weapons2") == 0)
                {
                    // Example: 180 stars buys weapon 2 for 100 and leaves 80; with 90 stars the
                    // toast reports 100 and nothing is saved.
                    if (totalstars >= 100)
                    {
                        ConsumingStars(100);
                        // The flag is written after the stars are taken, so the next press on this
                        // weapon takes the else branch and loads the scene.
                        PlayerPrefs.SetInt("weapons2", 1);
                        weaponstars[1].SetActive(false);
                        weaponlocks[1].SetActive(false);
                    }
                    else
                    {
                        reqstars = 100;
                        StartCoroutine(toast());
                    }
                }
                else
                {
                    PlayerPrefs.SetInt("weapons", Weaponno);
                    SceneManager.LoadScene(2);
                }
                break;
            case 3:
                if (PlayerPrefs.GetInt("weapons3") == 0)
                {
                    if (totalstars >= 250)
                    {
                        ConsumingStars(250);
                        PlayerPrefs.SetInt("weapons3", 1);
                        weaponstars[2].SetActive(false);
                        weaponlocks[2].SetActive(false);
                    }
                    else
                    {
                        reqstars = 250;
                        StartCoroutine(toast());
                    }
                }
                else
                {
                    PlayerPrefs.SetInt("weapons", Weaponno);
                    SceneManager.LoadScene(2);
                }
                break;
            case 4:
                if (PlayerPrefs.GetInt("weapons4") == 0)
                {
                    if (totalstars >= 500)
                    {
                        ConsumingStars(500);
                        PlayerPrefs.SetInt("weapons4", 1);
                        weaponstars[3].SetActive(false);
                        weaponlocks[3].SetActive(false);
                    }
                    else
                    {
                        reqstars = 500;
                        StartCoroutine(toast());
                    }
                }
                else
                {
                    PlayerPrefs.SetInt("weapons", Weaponno);
                    SceneManager.LoadScene(2);
                }
                break;
            case 5:
                if (PlayerPrefs.GetInt("weapons5") == 0)
                {
                    if (totalstars >= 750)
                    {
                        ConsumingStars(750);
                        PlayerPrefs.SetInt("weapons5", 1);
                        weaponstars[4].SetActive(false);
                        weaponlocks[4].SetActive(false);
                    }
                    else
                    {
                        reqstars = 750;
                        StartCoroutine(toast());
                    }
                }
                else
                {
                    PlayerPrefs.SetInt("weapons", Weaponno);
                    SceneManager.LoadScene(2);
                }
                break;
            case 6:
                if (PlayerPrefs.GetInt("weapons6") == 0)
                {
                    if (totalstars >= 1000)
                    {
                        ConsumingStars(1000);
                        PlayerPrefs.SetInt("weapons6", 1);
                        weaponstars[5].SetActive(false);
                        weaponlocks[5].SetActive(false);
                    }
                    else
                    {
                        reqstars = 1000;
                        StartCoroutine(toast());
                    }
                }
                else
                {
                    PlayerPrefs.SetInt("weapons", Weaponno);
                    SceneManager.LoadScene(2);
                }
                break;
            // First weapon of the second group: no price check, and it opens scene 3.
            case 7:
                weaponstars[6].SetActive(false);
                weaponlocks[6].SetActive(false);
                PlayerPrefs.SetInt("weapons", Weaponno);
                SceneManager.LoadScene(3);
                break;
            // Weapons 8 to 12 repeat the prices of weapons 2 to 6 but load scene 3 once owned.
            case 8:
                if (PlayerPrefs.GetInt("weapons8") == 0)
                {
                    if (totalstars >= 100)
                    {
                        ConsumingStars(100);
                        PlayerPrefs.SetInt("weapons8", 1);
                        weaponstars[7].SetActive(false);
                        weaponlocks[7].SetActive(false);
                    }
                    else
                    {
                        reqstars = 100;
                        StartCoroutine(toast());
                    }
                }
                else
                {
                    PlayerPrefs.SetInt("weapons", Weaponno);
                    SceneManager.LoadScene(3);
                }
                break;
            case 9:
                if (PlayerPrefs.GetInt("weapons9") == 0)
                {
                    if (totalstars >= 250)
                    {
                        ConsumingStars(250);
                        PlayerPrefs.SetInt("weapons9", 1);
                        weaponstars[8].SetActive(false);
                        weaponlocks[8].SetActive(false);
                    }
                    else
                    {
                        reqstars = 250;
                        StartCoroutine(toast());
                    }
                }
                else
                {
                    PlayerPrefs.SetInt("weapons", Weaponno);
                    SceneManager.LoadScene(3);
                }
                break;
            case 10:
                if (PlayerPrefs.GetInt("weapons10") == 0)
                {
                    if (totalstars >= 500)
                    {
                        ConsumingStars(500);
                        PlayerPrefs.SetInt("weapons10", 1);
                        weaponstars[9].SetActive(false);
                        weaponlocks[9].SetActive(false);
                    }
                    else
                    {
                        reqstars = 500;
                        StartCoroutine(toast());
                    }
                }
                else
                {
                    PlayerPrefs.SetInt("weapons", Weaponno);
                    SceneManager.LoadScene(3);
                }
                break;
            case 11:
                if (PlayerPrefs.GetInt("weapons11") == 0)
                {
                    if (totalstars >= 750)
                    {
                        ConsumingStars(750);
                        PlayerPrefs.SetInt("weapons11", 1);
                        weaponstars[10].SetActive(false);
                        weaponlocks[10].SetActive(false);
                    }
                    else
                    {
                        reqstars = 750;
                        StartCoroutine(toast());
                    }
                }
                else
                {
                    PlayerPrefs.SetInt("weapons", Weaponno);
                    SceneManager.LoadScene(3);
                }
                break;
            case 12:
                if (PlayerPrefs.GetInt("weapons12") == 0)
                {
                    if (totalstars >= 1000)
                    {
                        ConsumingStars(1000);
                        PlayerPrefs.SetInt("weapons12", 1);
                        weaponstars[11].SetActive(false);
                        weaponlocks[11].SetActive(false);
                    }
                    else
                    {
                        reqstars = 1000;
                        StartCoroutine(toast());
                    }
                }
                else
                {
                    PlayerPrefs.SetInt("weapons", Weaponno);
                    SceneManager.LoadScene(3);
                }
                break;
            // First weapon of the third group: no price check, and it opens scene 4.
            case 13:
                weaponstars[12].SetActive(false);
                weaponlocks[12].SetActive(false);
                PlayerPrefs.SetInt("weapons", Weaponno);
                SceneManager.LoadScene(4);
                break;
            // Weapons 14 to 18 repeat the same five prices and load scene 4 once owned.
            case 14:
                if (PlayerPrefs.GetInt("weapons14") == 0)
                {
                    if (totalstars >= 100)
                    {
                        ConsumingStars(100);
                        PlayerPrefs.SetInt("weapons14", 1);
                        weaponstars[13].SetActive(false);
                        weaponlocks[13].SetActive(false);
                    }
                    else
                    {
                        reqstars = 100;
                        StartCoroutine(toast());
                    }
                }
                else
                {
                    PlayerPrefs.SetInt("weapons", Weaponno);
                    SceneManager.LoadScene(4);
                }
                break;
            case 15:
                if (PlayerPrefs.GetInt("weapons15") == 0)
                {
                    if (totalstars >= 250)
                    {
                        ConsumingStars(250);
                        PlayerPrefs.SetInt("weapons15", 1);
                        weaponstars[14].SetActive(false);
                        weaponlocks[14].SetActive(false);
                    }
                    else
                    {
                        reqstars = 250;
                        StartCoroutine(toast());
                    }
                }
                else
                {
                    PlayerPrefs.SetInt("weapons", Weaponno);
                    SceneManager.LoadScene(4);
                }
                break;
            case 16:
                if (PlayerPrefs.GetInt("weapons16") == 0)
                {
                    if (totalstars >= 500)
                    {
                        ConsumingStars(500);
                        PlayerPrefs.SetInt("weapons16", 1);
                        weaponstars[15].SetActive(false);
                        weaponlocks[15].SetActive(false);
                    }
                    else
                    {
                        reqstars = 500;
                        StartCoroutine(toast());
                    }
                }
                else
                {
                    PlayerPrefs.SetInt("weapons", Weaponno);
                    SceneManager.LoadScene(4);
                }
                break;
            case 17:
                if (PlayerPrefs.GetInt("weapons17") == 0)
                {
                    if (totalstars >= 750)
                    {
                        ConsumingStars(750);
                        PlayerPrefs.SetInt("weapons17", 1);
                        weaponstars[16].SetActive(false);
                        weaponlocks[16].SetActive(false);
                    }
                    else
                    {
                        reqstars = 750;
                        StartCoroutine(toast());
                    }
                }
                else
                {
                    PlayerPrefs.SetInt("weapons", Weaponno);
                    SceneManager.LoadScene(4);
                }
                break;
            case 18:
                if (PlayerPrefs.GetInt("weapons18") == 0)
                {
                    if (totalstars >= 1000)
                    {
                        ConsumingStars(1000);
                        PlayerPrefs.SetInt("weapons18", 1);
                        weaponstars[17].SetActive(false);
                        weaponlocks[17].SetActive(false);
                    }
                    else
                    {
                        reqstars = 1000;
                        StartCoroutine(toast());
                    }
                }
                else
                {
                    PlayerPrefs.SetInt("weapons", Weaponno);
                    SceneManager.LoadScene(4);
                }
                break;
            // First weapon of the fourth group: no price check, and it opens scene 5.
            case 19:
                weaponstars[18].SetActive(false);
                weaponlocks[18].SetActive(false);
                PlayerPrefs.SetInt("weapons", Weaponno);
                SceneManager.LoadScene(5);
                break;
            // Weapons 20 to 24 repeat the same five prices and load scene 5 once owned.
            case 20:
                if (PlayerPrefs.GetInt("weapons20") == 0)
                {
                    if (totalstars >= 100)
                    {
                        ConsumingStars(100);
                        PlayerPrefs.SetInt("weapons20", 1);
                        weaponstars[19].SetActive(false);
                        weaponlocks[19].SetActive(false);
                    }
                    else
                    {
                        reqstars = 100;
                        StartCoroutine(toast());
                    }
                }
                else
                {
                    PlayerPrefs.SetInt("weapons", Weaponno);
                    SceneManager.LoadScene(5);
                }
                break;
            case 21:
                if (PlayerPrefs.GetInt("weapons21") == 0)
                {
                    if (totalstars >= 250)
                    {
                        ConsumingStars(250);
                        PlayerPrefs.SetInt("weapons21", 1);
                        weaponstars[20].SetActive(false);
                        weaponlocks[20].SetActive(false);
                    }
                    else
                    {
                        reqstars = 250;
                        StartCoroutine(toast());
                    }
                }
                else
                {
                    PlayerPrefs.SetInt("weapons", Weaponno);
                    SceneManager.LoadScene(5);
                }
                break;
            case 22:
                if (PlayerPrefs.GetInt("weapons22") == 0)
                {
                    if (totalstars >= 500)
                    {
                        ConsumingStars(500);
                        PlayerPrefs.SetInt("weapons22", 1);
                        weaponstars[21].SetActive(false);
                        weaponlocks[21].SetActive(false);
                    }
                    else
                    {
                        reqstars = 500;
                        StartCoroutine(toast());
                    }
                }
                else
                {
                    PlayerPrefs.SetInt("weapons", Weaponno);
                    SceneManager.LoadScene(5);
                }
                break;
            case 23:
                if (PlayerPrefs.GetInt("weapons23") == 0)
                {
                    if (totalstars >= 750)
                    {
                        ConsumingStars(750);
                        PlayerPrefs.SetInt("weapons23", 1);
                        weaponstars[22].SetActive(false);
                        weaponlocks[22].SetActive(false);
                    }
                    else
                    {
                        reqstars = 750;
                        StartCoroutine(toast());
                    }
                }
                else
                {
                    PlayerPrefs.SetInt("weapons", Weaponno);
                    SceneManager.LoadScene(5);
                }
                break;
            // Last case; a Weaponno outside 1 to 24 matches nothing, so only the totalstars
            // refresh above takes effect.
            case 24:
                if (PlayerPrefs.GetInt("weapons24") == 0)
                {
                    if (totalstars >= 1000)
                    {
                        ConsumingStars(1000);
                        PlayerPrefs.SetInt("weapons24", 1);
                        weaponstars[23].SetActive(false);
                        weaponlocks[23].SetActive(false);
                    }
                    else
                    {
                        reqstars = 1000;
                        StartCoroutine(toast());
                    }
                }
                else
                {
                    PlayerPrefs.SetInt("weapons", Weaponno);
                    SceneManager.LoadScene(5);
                }
                break;
        }
    }
}
