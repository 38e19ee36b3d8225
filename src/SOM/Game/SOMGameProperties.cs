using BGC.Parameters;

namespace SOM.Game
{
    /// <summary>
    /// The SOM game scene that SOM stages run in, and whether it is unloaded when the stage
    /// finishes (a progression keeps it loaded between its stages).
    /// </summary>
    [BoolDisplay("WantToUnloadGameSceneOnFinish", "Unload game scene when done", true)]
    public class SOMGameProperties : CommonGamifiedPropertyGroup
    {
        public override string GameSceneName => "SOMGameScene";

        [DisplayInputField("WantToUnloadGameSceneOnFinish")]
        public bool WantToUnloadGameSceneOnFinish { get; set; } = true;

        public override bool UnloadGameSceneOnFinish
        {
            get => WantToUnloadGameSceneOnFinish;
            set => WantToUnloadGameSceneOnFinish = value;
        }
    }
}
