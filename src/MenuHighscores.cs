/*
 * Requests up to resultLimit scores from the leaderboard API and logs the returned JSON, or the
 * request error. The reply is parsed with LitJson, and the WWW object is disposed in both cases.
 */
using UnityEngine;
using System.Collections;
using LitJson;

public class MenuHighScores : ALRORIOSingleton<MenuHighScores> {

    public string gameHash;
    public string authKey;
    public int resultLimit;
    public string[] parsedData;

    [Header("Authentication Settings")]
    public string apiURL = "http://www.leaderboard.example/api/api.php";

    public void getScores()
    {
        // This query carries no offset parameter, so it asks for the first page only.
        string uri = apiURL + "?action=get_scores&game_hash=" + gameHash + "&auth=" + authKey + "&limit=" + resultLimit;
        
        StartCoroutine(doRequest(uri));
    }

    IEnumerator doRequest(string url)
    {
        WWW www = new WWW(url);
        yield return www;

        if (www.error == null)
        {
            Debug.Log("Loaded following JSON string: " + www.text);

            JsonData itemData = JsonMapper.ToObject(www.text);

            int i = 0;

            while (i < itemData.Count)
            {
                i++;
            }
        }
        else
        {
            Debug.Log("ERROR: " + www.error + "...");
        }
        www.Dispose();
    }
}
