using UnityEngine;

/// <summary>
/// A weapon of the game screen. GameManager.EnableWeapon activates the chosen one of the six, whose Awake
/// makes it the instance; game over stops it through isPlay and a continue plays it again.
/// </summary>
public class Hammer : MonoBehaviour
{
    public static Hammer instance;
    public bool isPlay = true;
    public Animator hamorAnim;
    public GameObject TrackBreak, hammerShadow;

    void Awake()
    {
        instance = this;
    }
    /// <summary>
    /// Sets the animator back to its first state.
    /// </summary>
    public void doContinue()
    {
        hamorAnim.Rebind();
    }
}
