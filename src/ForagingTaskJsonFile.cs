/*
 * Downloadable JSON file whose URL string is shown for editing, with all behavior inherited.
 */
using LightJson.Serialization;
using UnityEngine.Networking;
using BGC.Parameters;
using Downloadable;

[StringFieldDisplay("URL", "URL")]
public class ForagingTaskJsonFile : DownloadableJsonFile
{

}
