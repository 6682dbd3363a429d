// The start: does the engine's part for the game's scripts. It loads the scenes that Scenes builds,
// starting on the selection screen, runs frames and passes on what a user types, one command a line
// (the README lists them), until the input ends.
using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

Scenes.Register();
SceneManager.LoadScene(1);
string line;
while ((line = Console.ReadLine()) != null)
{
    string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (words.Length == 0)
        continue;
    try
    {
        switch (words[0])
        {
            case "wait":
                Engine.Run(double.Parse(words[1], CultureInfo.InvariantCulture));
                break;
            case "touch":
                // The finger stays down until the next command has run.
                Input.touches.Add(new Touch { overUI = words[1] == "ui" });
                continue;
            case "pause":
            case "resume":
                Engine.SendMessage("OnApplicationPause", words[0] == "pause");
                break;
            case "load":
                SceneManager.LoadScene(int.Parse(words[1]));
                break;
            case "show":
                Show();
                break;
            default:
                Press(words);
                break;
        }
    }
    catch (Exception e)
    {
        Console.WriteLine(line + ": " + e.Message);
    }
    Input.touches.Clear();
}

// A button press: calls Type.method of the live script of that type, as a button's OnClick does.
static void Press(string[] words)
{
    string[] name = words[0].Split('.');
    foreach (GameObject live in Engine.objects.ToArray())
        foreach (MonoBehaviour script in live.GetComponents<MonoBehaviour>())
        {
            MethodInfo method = script.GetType().GetMethod(name[name.Length - 1]);
            if (live.activeInHierarchy && name.Length == 2 && script.GetType().Name == name[0] && method != null)
            {
                object[] args = Array.ConvertAll(method.GetParameters(), parameter => Convert.ChangeType(words[1], parameter.ParameterType, CultureInfo.InvariantCulture));
                object result = method.Invoke(script, BindingFlags.DoNotWrapExceptions, null, args, null);
                if (result != null)
                    Console.WriteLine(result);
                return;
            }
        }
    Console.WriteLine(words[0] + ": no live script or method of that name");
}

static void Show()
{
    Console.WriteLine("scene " + SceneManager.GetActiveScene().buildIndex);
    foreach (GameObject shown in Engine.objects)
    {
        if (!shown.activeInHierarchy)
            continue;
        string text = "  " + shown.name;
        Text label = shown.GetComponent<Text>();
        if (label != null)
            text += " \"" + label.text + "\"";
        if (shown.transform.position.x != 0)
            text += " x " + shown.transform.position.x.ToString("0.##", CultureInfo.InvariantCulture);
        AudioSource audio = shown.GetComponent<AudioSource>();
        if (audio != null)
            text += " volume " + audio.volume + ", clip " + audio.clip?.name + (audio.isPlaying ? ", playing" : audio.paused ? ", paused" : "");
        Console.WriteLine(text);
    }
}
