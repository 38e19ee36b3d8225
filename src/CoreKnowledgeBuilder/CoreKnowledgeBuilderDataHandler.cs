/*
 * Turns a JSON array of quiz questions into per-level lists of trial records and gathers the
 * textures the questions show. For each item, HandleData builds four choices labelled A to D from
 * the "a" to "d" fields and parses "level" as the dictionary key. It appends the trial to that
 * level's list and creates the list on first use. An item whose level doesn't parse as an integer
 * is dropped entirely. After the loop, DownloadedImages is replaced by the textures a new
 * CoreKnowledgeBuilderImagesDataSource loads. IsReady stays false until Completed is called.
 */
using System.Collections.Generic;
using UnityEngine;
using KBGeneralTask.DataSource;
using Stimuli.KnowledgeBuilder;

namespace CoreKnowledgeBuilder {
public class CoreKnowledgeBuilderDataHandler : ICoreKnowledgeBuilderDataHandler, ICoreKnowledgeBuilderDataAccessor {

    public LightJson.JsonObject TrialsJson { get; private set; }
    public LightJson.JsonObject ResourcesJson { get; private set; }
    public LightJson.JsonObject LabelsJson { get; private set; }
    public LightJson.JsonArray ProblemTypesJson {get; private set;}
    public LightJson.JsonArray SourceDatasJson {get; private set;}
    
    /// <summary>
    /// Keyed by the parsed "level" value; each list keeps the order its items had in the input
    /// array.
    /// </summary>
    public Dictionary<int, List<CoreKnowledgeBuilderTrialRecord>> questions {get; private set;} = new Dictionary<int, List<CoreKnowledgeBuilderTrialRecord>>();
    /// <summary>
    /// Keyed by image index as a string ("0", "1", ...), as CoreKnowledgeBuilderImagesDataSource
    /// builds it; HandleData swaps in that whole dictionary rather than adding to it.
    /// </summary>
    public Dictionary<string, Texture2D> DownloadedImages {get;  private set;} = new Dictionary<string, Texture2D>();
    
    public bool IsReady {get; private set;}

    public void HandleData(LightJson.JsonArray data) {
            foreach(var item in data)
            {
                // A new list is built for each item, so trials never share a choices list.
                List<CoreKnowledgeBuilderChoiceRecord> listResponse = new List<CoreKnowledgeBuilderChoiceRecord>();
                listResponse.Add(new CoreKnowledgeBuilderChoiceRecord(){
                    choiceIndexLabel = "A",
                    choiceText = item["a"].AsString
                });
                listResponse.Add(new CoreKnowledgeBuilderChoiceRecord(){
                    choiceIndexLabel = "B",
                    choiceText = item["b"].AsString
                });
                listResponse.Add(new CoreKnowledgeBuilderChoiceRecord(){
                    choiceIndexLabel = "C",
                    choiceText = item["c"].AsString
                });
                listResponse.Add(new CoreKnowledgeBuilderChoiceRecord(){
                    choiceIndexLabel = "D",
                    choiceText = item["d"].AsString
                });
                int key;
                // For example "3" files the item under key 3; a level string that fails TryParse
                // skips the item, and none of its fields are read.
                if (int.TryParse(item["level"].AsString, out key))
                {
                        // if level(key) exists
                        if (questions.ContainsKey(key))
                        {
                            // "picture number" is passed as its JSON text (ToString, not
                            // AsString), which is the form CheckForJsonPicNum compares against;
                            // "correct" goes through StringToInt to a choice index.
                            questions[key].Add(new CoreKnowledgeBuilderTrialRecord(){
                                choices = listResponse,
                                prompt = new CoreKnowledgeBuilderPromptRecord
                                {
                                    promptText = item["question"].AsString,
                                    promptTopicText =  item["topic"].AsString,
                                    imageName = CheckForJsonPicNum(item["picture number"].ToString()),
                                    topicID = item["TopicID"].AsInteger
                                },
                                info = item["facts"].AsString,
                                correctChoice = StringToInt((string)item["correct"]),
                                questionIndex = item["per level"].AsInteger
                            });
                        } else
                        {
                            // This is the first item for this level: the list is created holding
                            // this trial and is then stored under the key.
                            List<CoreKnowledgeBuilderTrialRecord> listTrial = new List<CoreKnowledgeBuilderTrialRecord>();
                            listTrial.Add(new CoreKnowledgeBuilderTrialRecord(){
                                choices = listResponse,
                                prompt = new CoreKnowledgeBuilderPromptRecord
                                {
                                    promptText = item["question"].AsString,
                                    promptTopicText = item["topic"].AsString,
                                    imageName = CheckForJsonPicNum(item["picture number"].ToString()),
                                    topicID = item["TopicID"].AsInteger
                                },
                                info = item["facts"].AsString,
                                correctChoice = StringToInt((string)item["correct"]),
                                questionIndex = item["per level"].AsInteger
                    });
                   
                        questions.Add(key, listTrial);
                        }
                }
            }

            // The image source loads every library image in its constructor, so each HandleData
            // call reloads them all after the questions are built.
            CoreKnowledgeBuilderImagesDataSource source = new CoreKnowledgeBuilderImagesDataSource();
            DownloadedImages = source._image;
    }


    // KB unique
    private string CheckForJsonPicNum(string picNum)
        {
        // Because picNum is JSON text, an empty string value arrives as two quote characters; that
        // case is stored as a null imageName.
        if (picNum == "\"\"")
            {
                return null;
            }
        else
            {
                return picNum;
            }
        }

    /// <summary>
    /// Maps the "correct" letter to a zero-based index matching the A to D order built in
    /// HandleData: "a" gives 0, "b" 1, "c" 2. Any other value, including "d", an uppercase letter
    /// or null, gives 3.
    /// </summary>
    private int StringToInt(string correctAnswer)
    {
        if (correctAnswer == "a")
            {
            return 0;
            }
        else if (correctAnswer == "b")
            {
            return 1;
            }
        else if (correctAnswer == "c")
            {
            return 2;
            }
        else
            {
            return 3;
            }
    }
    
    private void HandleImage(string filename, byte[] data) {
        Texture2D tex = new Texture2D(4, 4);
        tex.LoadImage(data);
        DownloadedImages.Add(filename, tex);
    }

    /// <summary>
    /// Only this method sets IsReady; HandleData does not, so the caller must invoke it once
    /// loading is over.
    /// </summary>
    public void Completed() {
        IsReady = true;
    }
 }
}
