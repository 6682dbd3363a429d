using System;
using System.IO;
using Billing;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts as the example does, on the scenes that Scenes builds, with PlayerPrefs empty, time
/// running, no finger down and the store unpaid; what the stand-ins print is caught in output.
/// </summary>
public abstract class SceneTest
{
    protected StringWriter output = new StringWriter();

    protected SceneTest()
    {
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1f;
        Input.touches.Clear();
        Store.answerPaid = false;
        Console.SetOut(output);
        Scenes.Register();
    }

    protected static void Load(int scene)
    {
        SceneManager.LoadScene(scene);
    }

    /// <summary>
    /// Starts a round of a mode's scene with the chosen weapon, as the selection screen leaves it.
    /// </summary>
    protected static GameManager Play(int scene = 2, int weapon = 1)
    {
        PlayerPrefs.SetInt("weapons", weapon);
        Load(scene);
        return GameManager.instance;
    }

    protected static GameObject Find(string name)
    {
        return Engine.objects.Find(found => found.name == name);
    }

    protected static bool Shown(string name)
    {
        return Find(name).activeInHierarchy;
    }

    protected static string Label(string name)
    {
        return Find(name).GetComponent<Text>().text;
    }

    protected static int Items()
    {
        return Engine.objects.FindAll(found => found.name.EndsWith("(Clone)")).Count;
    }

    protected static float X(string name)
    {
        return Find(name).transform.position.x;
    }
}
