/*
 * Loads the KnowledgeBuilderLibrary's images into a dictionary of textures keyed by image index as
 * a string. Loading runs in the constructor, so building a source reads all the images at once. An
 * index whose library path is null is left out of the dictionary.
 */
using System.Collections.Generic;
using UnityEngine;
using KBGeneralTask;
using KBGeneralTask.DataSource;
using Stimuli.KnowledgeBuilder;

namespace CoreKnowledgeBuilder {
    public class CoreKnowledgeBuilderImagesDataSource : ITaskDataSource {
    
        public Dictionary<string, Texture2D> _image = new Dictionary<string, Texture2D>();

        public CoreKnowledgeBuilderImagesDataSource() {
            Load();
        }
        

        public void Load() {
            int imageCount = KnowledgeBuilderLibrary.Instance.ImageCount();
            // Runs from 0 to imageCount inclusive, so it asks for imageCount + 1 paths.
            for (int i =  0; i <= imageCount; i++)
            {
                string loadPath = KnowledgeBuilderLibrary.Instance.FilePathAtIndex(i);

                if (loadPath != null) {
                    _image.Add(i.ToString(), SpriteWithRecord(loadPath));
                }
            }
        }

        public Texture2D SpriteWithRecord(string filePath) {
            // An empty path yields a null texture, which Load still stores under its key.
            if (filePath == "")
            {
                return null;
            } else
            {
                return SpriteWithFilePath(filePath).texture;
            }
        }
    
    private Sprite SpriteWithFilePath(string filePath) {
            return KnowledgeBuilderLibrary.Instance.LoadSprite(filePath);
        }
    }
}
