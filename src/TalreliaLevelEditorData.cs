using UnityEngine;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Editor data. Contains all the info about levels in the editor.
/// </summary>
public class TalreliaLevelEditorData : ScriptableObject
{
    public const string VERSION = "1.8"; // This is so that if we change the structure of this class, the old levels won't try to load.

    [HideInInspector]
    public Level CurrentLevel;
    public List<Level> Levels = new List<Level>();


    // Level editor
    public List<GameObject> MapPrefabs = new List<GameObject>();

    public int CurrentLevelNum
    {
        get
        {
            // IndexOf gives -1 when CurrentLevel is null or not in the list, so the number falls
            // back to 1 rather than 0.
            int num = Levels.IndexOf(CurrentLevel) + 1;
            if (num == 0)
            {
                num = 1;
            }
            return num;
        }
    }


    public void LoadLevel(Level level)
    {
        CurrentLevel = level;
        CurrentLevel.Load(this);
    }


    public void CreateNewLevel()
    {
        // Create a new level with the next level number, and make it current.

        Level newLevel = new Level((Levels.Count + 1).ToString());
        Levels.Add(newLevel);
        Debug.Log("Creating Level: " + newLevel.Name);
        if (CurrentLevel == null)
        {
            CurrentLevel = Levels.First();
        }
    }


    public void DeleteLevel()
    {
        // Delete the current level, and make the LAST level current.

        Debug.Log("Deleting Level: " + CurrentLevel.Name);
        // Removes by the 1-based current number; with no current level this removes the first
        // level.
        Levels.RemoveAt(CurrentLevelNum - 1);
        CurrentLevel = Levels.LastOrDefault();
    }


    internal void LoadLevel(int levelNum)
    {
        // Takes a 1-based number; anything out of range loads the last level, so an empty list
        // fails here.
        levelNum--;
        if (levelNum < 0 || levelNum >= Levels.Count)
        {
            levelNum = Levels.Count - 1;
        }
        LoadLevel(Levels[levelNum]);
    }


    public void ReloadLevel()
    {
        LoadLevel(CurrentLevel);
    }


    public void SwapLevels(int a, int b)
    {
        // The current level is re-pointed before the swap so it follows its old slot;
        // CurrentLevelNum is read before the list changes.
        if (CurrentLevelNum == a + 1)
        {
            CurrentLevel = Levels[a];
        }
        else if (CurrentLevelNum == b + 1)
        {
            CurrentLevel = Levels[b];
        }
        Level temp = Levels[a];
        Levels[a] = Levels[b];
        Levels[b] = temp;
    }
}
