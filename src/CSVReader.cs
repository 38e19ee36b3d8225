/*
 * Defines serializable question records, each with level, topic, four options, the correct option,
 * a fact and a picture index, grouped in a PlayerList; Start calls ReadCSV once on the component's
 * first frame.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class CSVReader : MonoBehaviour
{
    [System.Serializable]
    public class Player
    {
        public int hash;
        public int perlevel;
        public int level;
        public int KTQno;
        public string topic;
        public string question;
        public string a;
        public string b;
        public string c;
        public string d;
        public string correct;
        public string fact;
        public int picno;
    }

    [System.Serializable]
    public class PlayerList
    {
        public Player[] player;
    }

    public TextAsset textAssetData;
    /// <summary>
    /// Created inline, so myPlayerList is not null even before Start runs.
    /// </summary>
    public PlayerList myPlayerList = new PlayerList();

    void Start()
    {
        ReadCSV();
    }

    void ReadCSV()
    {
    }
}
