/*
 * Runs a gamified task inside its own additively loaded scene, and reuses that scene when the
 * requested one is already loaded. BeginTask either starts the task directly or unloads the
 * current scene, loads the requested one, makes it active, raises SetupScene and then starts the
 * task. Starting maps the scene to the stage's context when there is one, raises SetupTask,
 * registers a quit callback and begins the controller. The static currentScene is shared by all
 * these paths. Each unload first clears task events and the context mapping, and finish or abort
 * callbacks run once the unload completes.
 */
using System;
using TaskPattern;
using UnityEngine.SceneManagement;

public static class GameSceneManager
{
    /// <summary>
    /// Holds the default Scene until the first load completes; a default Scene reports isLoaded
    /// false, so the first BeginTask takes the load path.
    /// </summary>
    private static Scene currentScene;

    public static void BeginTask(
        IGamifiedTaskStageInfo stageInfo, 
        ITaskConfig taskConfig, 
        ITaskController controller, 
        Action onFinish, 
        Action onAbort)
    {
        // determine whether to load a new scene or use an existing scene
        if (currentScene.isLoaded && currentScene.name.Equals(stageInfo.GamifiedProperties.GameSceneName))
        {
            StartTask(stageInfo, taskConfig, controller, onFinish, onAbort);
        }
        else
        {
            // The load starts only from the unload's completion callback, so the old scene is gone
            // before the new one begins loading.
            UnloadCurrentScene(() => LoadGameScene(
                stageInfo, taskConfig, controller, onFinish, onAbort));
        }
    }

    private static void LoadGameScene(
        IGamifiedTaskStageInfo stageInfo, 
        ITaskConfig taskConfig,
        ITaskController controller,
        Action onFinish,
        Action onAbort)
    {
        string sceneName = stageInfo.GamifiedProperties.GameSceneName;

        // The mapping is made before loading begins and is skipped when the stage type has no
        // context; StartTask maps again, which covers the reuse path where this method is not
        // called.
        var contextId = GlobalServiceProvider.GetContextId(stageInfo.GetType());
        if (contextId != default)
        {
            GlobalServiceProvider.MapSceneToContext(sceneName, contextId);
        }

        SceneLoaderUtil.LoadScene(sceneName, (Scene loadedScene) =>
        {
            // hold a reference to the scene so we can unload it later
            currentScene = loadedScene;

            // In Unity, making the scene active sends newly instantiated objects into it rather
            // than into the previously active scene.
            if (SceneManager.GetActiveScene() != currentScene)
            {
                SceneManager.SetActiveScene(currentScene);
            }
            
            // SetupScene is raised before StartTask raises SetupTask; on the reuse path it is not
            // raised again.
            TaskEventManager.Instance.TriggerEvent(TaskEvent.SetupScene, stageInfo);

            StartTask(stageInfo, taskConfig, controller, onFinish, onAbort);
        });
    }

    private static void StartTask(
        IGamifiedTaskStageInfo stageInfo, 
        ITaskConfig taskConfig, 
        ITaskController controller, 
        Action onFinish,
        Action onAbort)
    {
        var contextId = GlobalServiceProvider.GetContextId(stageInfo.GetType());
        if (contextId != default)
        {
            GlobalServiceProvider.MapSceneToContext(stageInfo.GamifiedProperties.GameSceneName, contextId);
        }

        TaskEventManager.Instance.TriggerEvent(TaskEvent.SetupTask, stageInfo, taskConfig);
        // Lets the game end the task itself: an abort unloads and then calls onAbort, while a
        // normal quit follows UnloadGameSceneOnFinish, the same as controller completion.
        TaskEventManager.Instance.TriggerEvent<Action<bool>>(TaskEvent.SetupQuitCallback, (abort) =>
        {
            if (abort)
                UnloadCurrentScene(onAbort);
            else
            {
                if (stageInfo.GamifiedProperties.UnloadGameSceneOnFinish)
                    UnloadCurrentScene(onFinish);
                else
                    onFinish.Invoke();
            }
                
        });
        // The controller's result argument is ignored; completion only decides whether the scene
        // is unloaded before onFinish runs.
        controller.Begin((_) =>
        {
            if (stageInfo.GamifiedProperties.UnloadGameSceneOnFinish)
                UnloadCurrentScene(onFinish);
            else
                onFinish.Invoke();
        });
    }

    private static void UnloadCurrentScene(Action finishedCallback)
    {
        // Events are cleared on every call, before the scene check, so listeners from the finished
        // task do not carry over.
        TaskEventManager.Instance.ClearEvents();

        if (currentScene.isLoaded)
        {
            GlobalServiceProvider.ClearContextMapping(currentScene.name);
            SceneLoaderUtil.UnloadScene(currentScene, finishedCallback);
        }
        else
        {
            // With no loaded scene the callback runs synchronously, so BeginTask's first load
            // proceeds at once.
            finishedCallback?.Invoke();
        }
    }

    /// <summary>
    /// Unloads the current scene and runs only the given callback; the onAbort passed to BeginTask
    /// is not called here.
    /// </summary>
    public static void AbortTask(Action finishedCallback)
    {
        UnloadCurrentScene(finishedCallback);
    }
}
