using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace TrackHub;

/// <summary>
/// The track cards of the track hub: one child object per track, named by its key, showing the
/// track's name, sessions done and status. Tapping a card selects its track; an editable card also
/// has an Edit button that opens the edit actions over the card.
/// </summary>
public class TracksPresentation : MonoBehaviour
{
    private readonly List<GameObject> cards = new List<GameObject>();

    /// <summary>
    /// Replaces the cards shown with one card per entry, in order.
    /// </summary>
    public void Present(IReadOnlyList<TrackCardData> cardData, ITrackSelectedDelegate selectedDelegate, ITrackEditDelegate editDelegate)
    {
        foreach (GameObject card in cards)
        {
            // Destroy waits for the end of the frame; the old card is hidden at once.
            card.SetActive(false);
            Destroy(card);
        }
        cards.Clear();

        foreach (TrackCardData data in cardData)
        {
            string trackKey = data.TrackKey;
            GameObject card = new GameObject(trackKey, typeof(Button));
            card.transform.SetParent(transform, false);
            AddText(card, "Title", data.ProtocolName);
            AddText(card, "Sessions", $"{data.SessionsCompleted}/{data.TotalSessions}");
            AddText(card, "Status", data.LockoutExpiration is DateTime until ? $"{data.Status} until {until:g}" : data.Status.ToString());
            card.GetComponent<Button>().onClick.AddListener(async () => await selectedDelegate.OnTrackSelected(trackKey));

            if (data.CanEdit && editDelegate != null)
            {
                GameObject edit = new GameObject("Edit", typeof(Button));
                edit.transform.SetParent(card.transform, false);
                AddText(edit, "Text", "Edit");
                edit.GetComponent<Button>().onClick.AddListener(() => editDelegate.ShowTrackEdit(trackKey, card));
            }
            cards.Add(card);
        }
    }

    private static void AddText(GameObject parent, string name, string text)
    {
        GameObject child = new GameObject(name, typeof(Text));
        child.transform.SetParent(parent.transform, false);
        child.GetComponent<Text>().text = text;
    }
}
