using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

// levelData is kept for the loaded level to read.
public static class SceneLoader
{
    public static Hashtable levelData;
    private static AsyncOperation loading;

    public static void LoadLevel(int level)
    {
        LoadLevel(level, false, null, false);
    }

    public static void LoadLevel(int level, Hashtable data)
    {
        LoadLevel(level, false, data, false);
    }

    // keepInactive holds an async load until ActivateLevel.
    public static void LoadLevel(int level, bool keepInactive, Hashtable data, bool async)
    {
        levelData = data;
        if(!async)
        {
            SceneManager.LoadScene(level);
            return;
        }
        loading = SceneManager.LoadSceneAsync(level);
        loading.allowSceneActivation = !keepInactive;
    }

    public static void ActivateLevel()
    {
        if(loading != null)
            loading.allowSceneActivation = true;
    }
}
