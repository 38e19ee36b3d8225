/*
 * Downloadable JSON file setting whose URL field has a preset default.
 */
using BGC.Parameters;
using Downloadable;

[StringFieldDisplay("URL", "URL", "https://stimuli.example/PART/Jsons/BUC.json")]
public class VoiceTaskJsonFile : DownloadableJsonFile{}
