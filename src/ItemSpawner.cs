using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Spawns a copy of one of its item prefabs every GameManager.generatingTime seconds while not stopped.
/// isLife tells GameManager that a heart is held.
/// </summary>
public class ItemSpawner : MonoBehaviour
{
    public static ItemSpawner instance;
    public GameObject[] items;
    public bool isLife, isStop;
    List<GameObject> spawnedItems = new List<GameObject>();
    float timer;

    void Awake()
    {
        instance = this;
    }
    void Update()
    {
        if (isStop)
            return;
        timer += Time.deltaTime;
        if (timer >= GameManager.instance.generatingTime)
        {
            timer = 0;
            spawnedItems.Add(Instantiate(items[Random.Range(0, items.Length)]));
        }
    }
    public void DestroyAllItems()
    {
        foreach (GameObject item in spawnedItems)
            Destroy(item);
        spawnedItems.Clear();
    }
    /// <summary>
    /// Starts the spawning schedule afresh after a paid continue.
    /// </summary>
    public void doContinue()
    {
        timer = 0;
    }
}
