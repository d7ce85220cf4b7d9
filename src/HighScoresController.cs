    /*
     * Builds and draws a high-score table from PlayerPrefs. Start gathers every stored score of
     * each name in the "users" list into scores and sorts it ascending. It then fills players,
     * keyed by the same indices, with the names that hold those scores. OnGUI walks both from the
     * last index down, so the highest score is drawn first, and adds a main-menu button.
     */
    using UnityEngine;
    using System;
    using System.Collections;
    
    [Serializable]
    public class HighScoresController : MonoBehaviour
    {
        public GUISkin theme;
        public Texture mainMenu;
        public UnityScript.Lang.Array scores = new UnityScript.Lang.Array();
        public Hashtable players;
    
        public virtual void Start()
        {
            PlayerPrefsX script = (PlayerPrefsX)gameObject.GetComponent(typeof(PlayerPrefsX));
            foreach (var s in PlayerPrefsX.GetStringArray("users"))
            {
                foreach (var i in PlayerPrefsX.GetIntArray(s))
                {
                    scores.Add(i);
                }
            }
            // Sorts in ascending order, and the display loop reverses it.
            scores.Sort();
            players = new Hashtable();
            int j = 0;
            // For each sorted score, every user who holds that value and is not yet in players
            // gets the next index. With tied scores [80, 80] for users A and B, the first 80
            // assigns A to 0 and B to 1, and the second 80 adds nothing, so the indices still line
            // up.
            foreach (object n in scores)
            {
                foreach (var s in PlayerPrefsX.GetStringArray("users"))
                {
                    foreach (var i in PlayerPrefsX.GetIntArray(s))
                    {
                        // object.Equals compares the boxed int values, because n comes from the
                        // untyped array.
                        if (object.Equals(i, n) && !players.ContainsValue(s))
                        {
                            players.Add(j, s);
                            j += 1;
                        }
                    }
                }
            }
        }
        
        public virtual void Update()
        {
        }
        
        public virtual void OnGUI()
        {
            float x = Camera.main.WorldToScreenPoint(new Vector3(0, 0, 0)).x;
            float y = Camera.main.WorldToScreenPoint(new Vector3(0, 0, 0)).y;
            GUI.skin = theme;
            // The first row's top is at y + 50, and each later row sits 50 pixels lower, because
            // count keeps falling and the label's top is y - count.
            int count = -50;
            if (scores.length > 0)
            {
                for (int i = scores.length - 1; i >= 0; i--)
                {
                    // players is keyed by int, so players[i] finds the name stored for index i in
                    // Start.
                    GUI.Label(new Rect((x - 80), (y - count), 400, 500), (players[i] + " - " + scores[i] + " PTS"));
                    count -= 50;
                }
            }
            if (GUI.Button(new Rect((x - 75), (y - 240), 150, 40), mainMenu))
            {
                Application.LoadLevel(0);
            }
        }
        
        public virtual void Main()
        {
        }
        
    }
