/*
 * Loads scenes additively and unloads them asynchronously, reporting completion through callbacks.
 * Loading is polled in a coroutine on CoroutineUtility.Mono, while unloading hooks the operation's
 * completed event.
 */
using System;
using System.Collections;
using BGC.Utility;
using UnityEngine.SceneManagement;

public static class SceneLoaderUtil
{
    public static void LoadScene(string name, Action<Scene> onLoad)
    {
        CoroutineUtility.Mono.StartCoroutine(LoadSceneCoroutine(name, onLoad));
    }

    private static IEnumerator LoadSceneCoroutine(string name, Action<Scene> onLoad)
    {
        var asyncOperation = SceneManager.LoadSceneAsync(name, LoadSceneMode.Additive);

        // On failure the error is logged and onLoad never runs, so a caller waiting on it does not
        // continue.
        if (asyncOperation == null)
        {
            UnityEngine.Debug.LogError("Failed to load scene " + name);
            yield break;
        }

        while (!asyncOperation.isDone)
        {
            yield return null;
        }

        // The scene is looked up by name once loading is done, because the async operation does
        // not return the Scene.
        Scene loadedScene = SceneManager.GetSceneByName(name);
        onLoad?.Invoke(loadedScene);
    }

    public static void UnloadScene(Scene scene, Action onFinish)
    {
        var asyncOperation = SceneManager.UnloadSceneAsync(scene);
        // As with loading, a failed unload logs an error and onFinish is not called.
        if (asyncOperation == null)
        {
            UnityEngine.Debug.LogError("Failed to unload scene " + scene.name);
            return;
        }

        asyncOperation.completed += (_) => onFinish?.Invoke();
    }
}
