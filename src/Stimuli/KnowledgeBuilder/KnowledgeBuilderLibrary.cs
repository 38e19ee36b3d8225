using System.Linq;
using UnityEngine;

namespace Stimuli.KnowledgeBuilder
{
    /// <summary>
    /// The Knowledge Builders pictures, shipped as resources under "KnowledgeBuilder/": picture
    /// number n (1 to ImageCount) is the n-th file in name order; number 0 means no picture, so its
    /// path is "" and its sprite null.
    /// </summary>
    public class KnowledgeBuilderLibrary
    {
        private const string Folder = "KnowledgeBuilder";
        private static KnowledgeBuilderLibrary instance;

        public static KnowledgeBuilderLibrary Instance => instance ??= new KnowledgeBuilderLibrary();

        private readonly string[] paths;

        private KnowledgeBuilderLibrary()
        {
            paths = new[] { "" }.Concat(Resources.LoadAll<Sprite>(Folder).Select(s => Folder + "/" + s.name)).ToArray();
        }

        public int ImageCount() => paths.Length - 1;

        /// <summary>
        /// The resource path of a picture number; null past the last picture.
        /// </summary>
        public string FilePathAtIndex(int index) => index >= 0 && index < paths.Length ? paths[index] : null;

        public Sprite LoadSprite(string filePath) => Resources.Load<Sprite>(filePath);

        /// <summary>
        /// Every picture, indexed by picture number.
        /// </summary>
        public Sprite[] GetKnowledgeBuilderStimuli() => paths.Select(p => p == "" ? null : LoadSprite(p)).ToArray();
    }
}
