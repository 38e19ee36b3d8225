/*
 * Uses the same runner settings but loads the voice variant of the runner scene.
 */
using BGC.Parameters;

[PropertyChoiceTitle("Voice Runner", "Runner")]
public class VoiceRunnerGamifiedPropertyGroup : RunnerGamifiedPropertyGroup
{
    public override string GameSceneName => "GamifiedRunnerTaskSceneVoice";
}
