using System.IO;
using BGC.Parameters;
using BGC.Scripting;
using BGC.UI.Panels;
using BGC.Utility;
using CoreTP;
using Cysharp.Threading.Tasks;
using Downloadable;
using LightJson;
using Stimuli;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The Core Tro scene's panel: a stage's intro or outro (splash) screen. It shows the splash text,
/// its size scaled, and the stage's image: the override image file (TroImageOverride), else the
/// shared image named by SharedImageId from the shared images' bundle, moved by the vertical
/// offset and scaled by the width scale. The screen is a CoreTP intro view: its default tap
/// element continues. The screen goes to the "CoreTroLog" log, how long it was shown to the
/// battery log.
/// </summary>
public class CoreTroModePanel : ModePanel
{
    [SerializeField] private CoreIntroViewElements introViewElements;
    [SerializeField] private Text splashText;
    [SerializeField] private Image troImage;

    public override void FocusAcquired()
    {
    }

    public override void FocusLost()
    {
    }

    public void BeginTask(CoreTroStageInfo stageInfo, GlobalRuntimeContext scriptContext)
    {
        stageInfo.InitializeParameters(scriptContext);
        splashText.text = stageInfo.SplashScreenText;
        splashText.fontSize = Mathf.RoundToInt(splashText.fontSize * (float)stageInfo.SplashScreenTextSizeScale);

        troImage.sprite = null;
        if (!string.IsNullOrEmpty(stageInfo.TroImageOverride?.URL))
        {
            string path = DownloadableJsonFile.LocalPath(stageInfo.TroImageOverride.URL);
            var texture = new Texture2D(2, 2) { name = Path.GetFileNameWithoutExtension(path) };
            if (File.Exists(path) && texture.LoadImage(File.ReadAllBytes(path)))
            {
                troImage.sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
            }
            else
            {
                Debug.LogError("Tro image not found: " + stageInfo.TroImageOverride.URL);
            }
        }
        else if (!string.IsNullOrEmpty(stageInfo.SharedImageId))
        {
            DownloadableAssetBundle bundle = stageInfo.SharedImagesAssetBundle;
            bundle.LoadBundle();
            troImage.sprite = bundle.LoadAsset<Sprite>(stageInfo.SharedImageId);
        }
        troImage.gameObject.SetActive(troImage.sprite != null);
        troImage.rectTransform.anchoredPosition = new Vector2(0f, (float)stageInfo.VerticalOffset);
        troImage.rectTransform.localScale = new Vector3((float)stageInfo.WidthScale, (float)stageInfo.WidthScale, 1f);

        GeneralPartLog log = LogManager.CreateGeneralLog("CoreTroLog", stageInfo.Serialize(), scriptContext.Serialize());
        double startTime = Epoch.Time;
        string image = troImage.sprite != null ? troImage.sprite.texture.name : "";
        log.LogJsonObject(new JsonObject
        {
            { "Event", "Shown" },
            { "t", startTime },
            { "TroId", stageInfo.TroId.ToString() },
            { "SplashText", splashText.text },
            { "Image", image }
        });
        ShowScreen(log, startTime, image).Forget();
    }

    private async UniTaskVoid ShowScreen(GeneralPartLog log, double startTime, string image)
    {
        bool continued = false;
        var view = new CoreTroActivityView();
        view.SetConfig(new CoreTroActivityViewConfig()).SetElements(introViewElements);
        view.SetDefaultTapHandler((sender, index) => continued = true);
        view.Present();
        await view.TransIn(null);
        await UniTask.WaitUntil(() => continued);
        await view.TransOut(null);
        view.Dismiss();

        log.LogJsonObject(new JsonObject { { "Event", "Continue" }, { "t", Epoch.Time } });
        LogManager.GetBatteryLog().LogJsonObject("CoreTro", startTime, new JsonObject
        {
            { "Image", image },
            { "ShownFor", (Epoch.Time - startTime) / 1000.0 }
        });
        BatteryManager.AdvanceBatteryStage();
    }
}
