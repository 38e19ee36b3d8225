using System;
using CoreTP;
using Cysharp.Threading.Tasks;
using UnityEngine;

namespace NewMuri
{
    /// <summary>
    /// Shows the tutorial pages named by MuriTutorialsTrosConfig.tutorialKeys, one after another,
    /// in the tros view elements: each page presents the container (with the child named after the
    /// page's key, if the scene has one, active and the other pages' children inactive) and waits
    /// for the default tap (the continue button) or the Space or Return key. After the last page the
    /// container is hidden and done is called. Without keys or elements it calls done at once.
    /// </summary>
    public class MuriTutorialTros : ICoreTaskTros
    {
        private MuriTutorialsTrosConfig _config;
        private ICoreTroActivityViewElements _viewElements;

        public ICoreTaskTros Configure(ICoreTaskTrosConfig config, ICoreTroActivityViewElements viewElements)
        {
            _config = config as MuriTutorialsTrosConfig;
            _viewElements = viewElements;
            return this;
        }

        public void Begin(Action done)
        {
            ShowPages(done).Forget();
        }

        private async UniTaskVoid ShowPages(Action done)
        {
            string[] keys = _config?.tutorialKeys ?? new string[0];
            Transform container = _viewElements?.Container;
            if (keys.Length > 0 && container == null)
            {
                Debug.LogError("[MuriTutorialTros] Begin - ERROR: no container for the tutorial pages\n");
                keys = new string[0];
            }

            foreach (string key in keys)
            {
                await ShowPage(key, keys);
            }

            if (container != null)
            {
                container.gameObject.SetActive(false);
            }
            done?.Invoke();
        }

        private async UniTask ShowPage(string key, string[] keys)
        {
            foreach (string pageKey in keys)
            {
                Transform page = _viewElements.Container.Find(pageKey);
                if (page != null)
                {
                    page.gameObject.SetActive(pageKey == key);
                }
            }

            bool continued = false;
            var view = new CoreTroActivityView();
            view.SetElements(_viewElements);
            view.SetDefaultTapHandler((sender, index) => continued = true);
            view.Present();
            await view.TransIn(null);
            await UniTask.WaitUntil(() => continued || Input.GetKeyDown(KeyCode.Space) || Input.GetKeyDown(KeyCode.Return));
            await view.TransOut(null);
            view.Dismiss();
        }
    }
}
