/*
 * Turns the trial JSON into MuriMultiDatasetItem records. ParseJson reads the timing, color,
 * trial-element and trial sections in that order. Trial parsing looks up timing entries and
 * attaches the color table, so those two must be parsed first. Each trial gets its stimulus
 * elements with the "fixation" timing and its response elements with the "response" timing, plus
 * fixed labels and a default inter-trial duration.
 */
using System.Collections.Generic;

using UnityEngine;
using LightJson;
using NewMuri;

namespace NewMuriMulti
{
public class MuriMultiDatasetConfigLoader : NewMuri.DatasetConfigLoader
{
      /** PUBLIC **/
      public List<MuriMultiDatasetItem> Items { get; set; }
    /// <summary>
    /// Named element objects from "trialElements", which ElementsForTrail resolves trial element
    /// names against.
    /// </summary>
    public Dictionary<string, LightJson.JsonObject> TrialElements { get; set; }


      /// <summary>
      /// Timing entries keyed by element name, filled by ParseTiming and read by TimingWithKey.
      /// </summary>
      private Dictionary<string, ElementTiming> _elementTiming;

      /** PROTECTED **/

      protected override void ParseJson(JsonObject json)
      {
          // Unlike the other section parsers, ParseTiming has no null guard, so the JSON must
          // contain a "timing" object.
          ParseTiming((JsonObject)json["timing"]);
          ParseColor((JsonObject)json["color"]);
          ParseTrialElements((JsonObject)json["trialElements"]);
          ParseArray((JsonArray)json["trials"]);
      }

    private void ParseTrialElements(JsonObject json)
    {
        if (json == null)
        {
            return;
        }

        TrialElements = new Dictionary<string, LightJson.JsonObject>();

        foreach (var pair in json)
        {
            TrialElements.Add(pair.Key, (JsonObject)pair.Value);
        }
    }

    private void ParseTiming(JsonObject json)
      {
          _elementTiming = new Dictionary<string, ElementTiming>();

          foreach (var pair in json)
          {
              // The JSON field "dur" maps to duration. Values are read as numbers and narrowed to
              // float.
              _elementTiming.Add(pair.Key, new ElementTiming
              {
                    delay = (float)pair.Value["delay"].AsNumber,
                    duration = (float)pair.Value["dur"].AsNumber
              });
          }
      }

      /// <summary>
      /// A missing key logs an error and returns a timing with float.MaxValue for both delay and
      /// duration instead of throwing.
      /// </summary>
      private ElementTiming TimingWithKey(string key)
      {
          if (_elementTiming.TryGetValue(key, out var rst))
          {
              return rst;
          }
          else
          {
              Debug.LogError("No timing found for key: " + key);
              return new ElementTiming { delay = float.MaxValue, duration = float.MaxValue };
          }
      }


      /// <summary>
      /// A null array leaves Items unchanged, which stays null if it was never assigned.
      /// </summary>
      protected override void ParseArray(JsonArray json)
      {
          if (json == null)
          {
              return;
          }

          Items = new List<MuriMultiDatasetItem>();

          foreach (JsonValue trialJson in json)
          {
              Debug.Log($"trialJsone: {trialJson}\n");

              JsonObject meta = (JsonObject)trialJson["meta"];
              // itiDuration 0.25 is a default that the data source overwrites. The stimA, stimB
              // and probe values are the same for every trial, and every trial shares the same
              // color dictionary object.
              Items.Add(new MuriMultiDatasetItem
              {
                  itiDuration = 0.25f,
                  stimA = "solid",
                  stimB = "dotted",
                  probe = "edge",

                  stimulusItems = StimulusItems((JsonObject)trialJson["stim"]),
                  responseItems = ResponseItems((JsonObject)trialJson["response"]),
                  colorDictionary = _colorDictionary,
                  correct = (int)trialJson["correctResponse"],

                  condition = (string)meta["condition"],
                  trialNumber = (int)meta["trial_n"],
                  congruency = (int)meta["congruency"]
              });
          }
      }

      private Dictionary<string, Color> _colorDictionary;

      /// <summary>
      /// Builds the name-to-Color table. The "* NOTE" entry is skipped, and any value that fails to
      /// parse is left out with a warning.
      /// </summary>
      private void ParseColor(JsonObject json)
      {
          if (json == null)
          {
              return;
          }

          _colorDictionary = new Dictionary<string, Color>();

          foreach (var pair in json)
          {
              string key = pair.Key;
              // ToString gives the JSON text form of the value, so a string keeps its surrounding
              // quotes, which the Trim below removes.
              string valueStr = pair.Value.ToString();

              if (key == "* NOTE") continue;

              valueStr = valueStr.Trim('"');

              // Unity's HTML color parser accepts forms such as "#FF0000", which becomes opaque
              // red.
              if (ColorUtility.TryParseHtmlString(valueStr, out Color color))
              {
                  _colorDictionary[key] = color;
              }
              else
              {
                  Debug.LogWarning("Failed to parse color string for: " + key);
              }
          }
      }

      /// <summary>
      /// Builds one stimulus item per entry in stim.elements. A label of "na" becomes an empty
      /// string. Every item receives the same "fixation" timing object from the table.
      /// </summary>
      private List<MuriMultiStimulusItem> StimulusItems(JsonObject stimJson)
      {
          var elementsArray = (JsonArray)stimJson["elements"];
          List<MuriMultiStimulusItem> stimulusItems = new List<MuriMultiStimulusItem>();

          foreach (var element in elementsArray)
          {
              stimulusItems.Add(new MuriMultiStimulusItem
              {
                  slotName = (string)element["slot"],
                  
                  shapeName = (string)element["shape"],
                  colorName = (string)element["color"],
                  orientationName = (string)element["orientation"],
                  edgeName = (string)element["edge"],

                  label = (string)element["label"] == "na" ? "" : (string)element["label"],

                  topLabel = (string)element["topLabel"],
                  bottomLabel = (string)element["bottomLabel"],
                  bottomLabelColor = (string)element["bottomLabelColor"],
                  
                  fixationTiming = TimingWithKey("fixation")
              });
          }

          return stimulusItems;
      }

      /// <summary>
      /// Builds response items. State and position are read from each outer entry, while image and
      /// label come from its nested "element" object. A label of "na" becomes an empty string.
      /// </summary>
      private List<MurMultiResponseItem> ResponseItems(JsonObject responseJson)
      {
          var elementsArray = (JsonArray)responseJson["elements"];
          List<MurMultiResponseItem> responseItems = new List<MurMultiResponseItem>();

          foreach (var element in elementsArray)
          {
              var responseElement = element["element"];

              responseItems.Add(new MurMultiResponseItem
              {
                  state = (string)element["state"],

                  imageName = (string)responseElement["image"],
                  label = (string)responseElement["label"] == "na" ? "" : (string)responseElement["label"],
                  timing = TimingWithKey("response"),
                  position = (string)element["position"]
              });
          }

          return responseItems;
      }

    /// <summary>
    /// Resolves each name in the trial's "elements" array through TrialElements and skips names
    /// that are not found. It requires ParseTrialElements to have created the table.
    /// </summary>
    private List<JsonObject> ElementsForTrail(JsonObject trialJson)
    {
        var elementsArray = (JsonArray)trialJson["elements"];
        List<JsonObject> elements = new List<JsonObject>();

        foreach (var element in elementsArray)
        {
            if (TrialElements.TryGetValue(element.AsString, out var trialElement))
            {
                elements.Add(trialElement);
            }
        }

        return elements;
    }

    }
}
