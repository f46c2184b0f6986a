/*
 * Loads pages of leaderboard scores from a web API into a fixed set of row elements, and can post
 * a score. getScores and setScores build query-string URLs from apiURL, gameHash, authKey and
 * paging values, then start coroutines. PopulateTable parses the JSON reply with LitJson, fills
 * each row and updates the previous/next buttons. SwitchPage moves currentOffset by resultLimit
 * and reloads. Row numbers and button states both read currentOffset and total, so the offset has
 * to change before the page is fetched.
 */
using System;
using UnityEngine;
using System.Collections;
using LitJson;

public class LeaderBoardListener : ALRORIOSingleton<LeaderBoardListener> {

    public string gameHash;
    public string authKey;
    public int resultLimit;
    private int currentOffset;
    private int total;

    [Header("UI Settings")]
    public MenuText GlobalScore;
    public MenuButton prevButton;
    public MenuButton nextButton;
    public LeaderBoardGuiElement[] LeaderBoardGuiElements;

    [Header("Authentication Settings")]
    public string apiURL = "http://www.leaderboard.example/api/api.php";

    [Serializable]
    public class LeaderBoardGuiElement
    {
        public MenuText Position;
        public MenuText Name;
        public MenuText Score;
    }

	void Start () {
        // Scenes with build index below 3 fetch page one and hide the previous button; from index
        // 3 on nothing is loaded here.
        if (Application.loadedLevel < 3)
        {
            getScores(0);
            if (prevButton != null)
            {
                prevButton.gameObject.SetActive(false);
            }
        }
	}
	
	public void SwitchPage(string direction)
	{
		if (direction == "prev") {
			currentOffset = currentOffset - resultLimit;
			if (currentOffset < 0)
			{
				currentOffset = 0;
			}	
		} else if (direction == "next") {
			// Next has no upper bound; UpdateButtonStates hides the next button once a page
			// returns fewer than resultLimit rows.
			currentOffset = currentOffset + resultLimit;
		}

		getScores (currentOffset);
	}
	
    public void getScores(int offset)
    {        
        string uri = apiURL + "?action=get_scores&game_hash=" + gameHash + "&auth=" + authKey + "&limit=" + resultLimit + "&offset=" + offset;

        StartCoroutine(PopulateTable(uri));
    }

    public void setScores(int score, string user)
    {
        string uri = apiURL + "?action=set_scores&game_hash=" + gameHash + "&auth=" + authKey + "&score=" + score + "&user=" + WWW.EscapeURL(user);

        StartCoroutine(SendScore(uri));
    }

    IEnumerator SendScore(string url)
    {
        WWW www = new WWW(url);
        yield return www;
        if (www.error == null)
        {
            Debug.Log("Sent score");
        }
        else
        {
            Debug.Log("ERROR: " + www.text);
        }
        www.Dispose();
    }

    IEnumerator PopulateTable(string url)
    {
        WWW www = new WWW(url);
        yield return www;

        if (www.error == null)
        {
            Debug.Log("Loaded following JSON string: " + www.text);

            JsonData itemData = JsonMapper.ToObject(www.text);

            int nr = 0;

            total = itemData.Count;

            foreach (LeaderBoardGuiElement guiElem in LeaderBoardGuiElements) {

                // The shown rank is the row's place on the page plus the offset: with resultLimit
                // 10 and currentOffset 20, the third row shows 23.
                int pos = nr+1+currentOffset;

                guiElem.Position.Text = pos.ToString();

                // Rows beyond the entries returned show a dash for name and score.
                if (nr < total) {
                    guiElem.Name.Text = itemData[nr]["user"].ToString();
                    guiElem.Score.Text = itemData[nr]["score"].ToString();
                } else {
                    guiElem.Name.Text = "-";
                    guiElem.Score.Text = "-";
                }
                nr++;
            }

            UpdateButtonStates();
        }
        else
        {
            Debug.Log("ERROR: " + www.error + "...");
        }
        www.Dispose();
    }

    void UpdateButtonStates()
    {
    	if (currentOffset > 0)
    	{
    		prevButton.gameObject.SetActive(true);
    	} else {
    		prevButton.gameObject.SetActive(false);
    	}

    	if (total < resultLimit)	
    	{
    		nextButton.gameObject.SetActive(false);
    	} else {
    		nextButton.gameObject.SetActive(true);
    	}
    }
}
