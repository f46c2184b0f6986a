/*
 * Keeps track of how far the selected vehicle is from the level start and turns distance
 * milestones into rewards, scene unlocks and bonus-achievement notices. Update stores the distance
 * in whole meters each frame, and LateUpdate then compares it with the sceneDistances milestones
 * and the bonusDistances thresholds. Start loads saved progress indexes and counters from
 * ShopPrefsManager, and each milestone reached is written back there. Loaded level index 3 or
 * higher is treated as gameplay, and level 1 as the menu. Other components, such as
 * DistanceMeterHUD and AchievementBonusHUD, read its public fields directly.
 */
using UnityEngine;

public class AchievementManager : ALRORIOSingleton<AchievementManager>
{
    //Distances Data
    [Header("Distances Data")]
    public float[] sceneDistances;
    /// <summary>
    /// sceneDistanceRewards lines up with sceneDistances by milestone index, while
    /// sceneDistanceUnlockIndex is indexed by scene index.
    /// </summary>
    public int[] sceneDistanceRewards;
    public int[] sceneDistanceUnlockIndex;

    //Flip Stunts Data
    [Header("Flip Stunt Data")]
    public string forwardFlipName;
    public string backwardFlipName;
    public int forwardFlipReward;
    public int backwardFlipReward;
    public int doubleForwardFlipReward;
    public int doubleBackwardFlipReward;
    public int tripleForwardFlipReward;
    public int tripleBackwardFlipReward;
    public int quadForwardFlipReward;
    public int quadBackwardFlipReward;
    public int megaForwardFlipReward;
    public int megaBackwardFlipReward;
    public int ultraForwardFlipReward;
    public int ultraBackwardFlipReward;
    public int chuckForwardFlipReward;
    public int chuckBackwardFlipReward;
    public int FlipGasReward;

    //AchievementBonusData
    [Header("Achievement Bonus Data")]
    public float[] bonusDistances;
    public int[] bonusDistanceTresholds;
    public int[] bonusBackFlipTresholds;
    public int[] bonusFrontFlipTresholds;
    public int[] bonusOneRunPoints;
    public int[] bonusLifetimePoints;

    //Achievement Bonus GUI Data
    [Header("Achievement Bonus Graphics")]
    public GameObject achievementIconPlaceholderInGame;
    public GameObject achievementIconPlaceholderInMenu;
    public Texture2D achievementIconDistance;
    public Texture2D achievementIconBackflip;
    public Texture2D achievementIconFrontflip;
    public Texture2D achievementIconOneRun;
    public Texture2D achievementIconLifetime;

    //Debug Data
    [Header("Debug Data Bonuses")]
    public int currentBonusDistanceIndex;
    public int currentBackFlips;
    public int currentFrontFlips;
    public bool showIconOnHUD;
    public int totalPlayerScoreAllTime;
    public int playerScoreOneRun;
    [Header("Debug Data Other")]
    public float passedDistance;
    public int distanceRewardsForThisRound;

    /// <summary>
    /// Both transforms are assigned only in gameplay levels, and Update measures the distance
    /// between them.
    /// </summary>
    Transform playerPosition;
    Transform startingPosition;
    public int currentSceneDistanceIndex;
    int currentSceneIndex;
    int lastTerrainUpdateDistance;
    public int forwardFlipCount;
    public int backwardFlipCount;

    float lastTimeTemp;

    bool canAddScore;

    private void Start()
    {
        // This branch needs the P_Levels, VehicleSelection and ShopPrefsManager singletons in the
        // scene.
        if(Application.loadedLevel >= 3)
        {
            this.startingPosition = ALRORIOSingleton<P_Levels>.I.startingPosition.transform;
            playerPosition = ALRORIOSingleton<VehicleSelection>.I.SelectedVehicle.transform;
            currentSceneIndex = ALRORIOSingleton<ShopPrefsManager>.I.getCurrentGameSceneIndex();
            currentSceneDistanceIndex = ALRORIOSingleton<ShopPrefsManager>.I.getCurrentSceneDistanceIndex(currentSceneIndex);
            currentBonusDistanceIndex = ALRORIOSingleton<ShopPrefsManager>.I.getCurrentDistanceBonusTresholdData(currentSceneIndex);
            currentBackFlips = ALRORIOSingleton<ShopPrefsManager>.I.getCurrentBackflipBonusData();
            currentFrontFlips = ALRORIOSingleton<ShopPrefsManager>.I.getCurrentFrontflipBonusData();
            showIconOnHUD = false;
            totalPlayerScoreAllTime = ALRORIOSingleton<ShopPrefsManager>.I.getTotalPlayerScore();
            playerScoreOneRun = ALRORIOSingleton<ShopPrefsManager>.I.getBestOneRun(currentSceneIndex);
        }

        if(Application.loadedLevel >= 3)
        {
            achievementIconPlaceholderInGame = GameObject.Find("AchievementIcons");
        }
        else if(Application.loadedLevel == 1)
        {
            achievementIconPlaceholderInMenu = GameObject.Find("AchievementNotification");

            // A stored 0 means there is no pending achievement notice, so the menu notification
            // button is disabled; clicking that button also writes 0 back.
            if(ALRORIOSingleton<ShopPrefsManager>.I.getAchievementsUnlockedNotification() == 0)
            {
                achievementIconPlaceholderInMenu.gameObject.GetComponent<AchievementNotification>().enabled = false;
            }
        }
    }

    private void LateUpdate()
    {
        if (Application.loadedLevel >= 3)
        {
            // i follows the position in sceneDistances, so only the entry at
            // currentSceneDistanceIndex can pay a reward.
            int i = 0;
            int temp;
            foreach (var distance in sceneDistances)
            {
                temp = (int)distance;
                // The check fires on the frame whose whole-meter distance equals the milestone
                // times the scene upgrade modifier. For example, with sceneDistances[2] = 300, a
                // modifier of 2 and an index of 2, it fires when passedDistance reaches 600.
                if (passedDistance == (temp * ALRORIOSingleton<ShopPrefsManager>.I.sceneUpgradeModifier(currentSceneIndex)) && i == currentSceneDistanceIndex)
                {
                    // The next scene (currentSceneIndex + 1) unlocks only when the milestone just
                    // reached is this scene's configured unlock index and that index is above
                    // zero.
                    if (currentSceneDistanceIndex == sceneDistanceUnlockIndex[currentSceneIndex] && sceneDistanceUnlockIndex[currentSceneIndex] > 0)
                    {
                        ALRORIOSingleton<SceneShopManager>.I.UnlockSceneOnClick(currentSceneIndex + 1);
                        ALRORIOSingleton<ShopPrefsManager>.I.setSceneUnlockedStatus(currentSceneIndex + 1);
                        ALRORIOSingleton<GasInfoText>.I.ShowFlipToggle("UNLOCKED NEW LEVEL!", true, 3, true);
                        // The external achievement call is made only on the WebGL and web player
                        // platforms.
                        if (Application.platform == RuntimePlatform.WebGLPlayer || Application.platform == RuntimePlatform.WindowsWebPlayer)
                        {
                            string achName = Kiz10ApiManager.Achievement.UNLOCK_LEVEL.ToString() + (currentSceneIndex + 1).ToString();
                            Kiz10ApiManager.I.UnlockAchievement(achName, 1);
                            Debug.Log("Kiz10API - unlocked a level - achievement UNLOCK_LEVEL" + (currentSceneIndex + 1).ToString());
                        }
                    }

                    // The order matters here: progress is saved, then the reward is shown and
                    // added using the old index, and only then is the index advanced. Moving the
                    // increment earlier would pay the next milestone's reward.
                    ALRORIOSingleton<ShopPrefsManager>.I.setNewSceneDistanceIndex(currentSceneIndex);
                    ALRORIOSingleton<FlipInfoText>.I.ShowFlipToggle("New best distance: + $" + sceneDistanceRewards[currentSceneDistanceIndex], true, 3, true);
                    distanceRewardsForThisRound += (sceneDistanceRewards[currentSceneDistanceIndex]);
                    currentSceneDistanceIndex++;
                }
                else if (passedDistance == temp && temp != lastTerrainUpdateDistance)
                {
                    lastTerrainUpdateDistance = temp;
                    ALRORIOSingleton<TerrainDifficultyIncreaser>.I.UpdateTerrainRules();
                }
                i++;
            }

            // Once past the last entry the index stays at bonusDistances.Length and nothing fires.
            if(currentBonusDistanceIndex < bonusDistances.Length && passedDistance == bonusDistances[currentBonusDistanceIndex])
            {
                // The index is passed before it is incremented, so the HUD shows the threshold
                // that was just reached.
                ALRORIOSingleton<AchievementManager>.I.achievementIconPlaceholderInGame.GetComponent<AchievementBonusHUD>().showIconOnScreen("distance", currentBonusDistanceIndex);
                currentBonusDistanceIndex++;
                // Setting the flag to 1 keeps the menu's notification button enabled the next time
                // the menu loads.
                ALRORIOSingleton<ShopPrefsManager>.I.setAchievementsUnlockedNotification(1);

                // The index is saved after the increment, so the next session starts at the
                // following threshold.
                ALRORIOSingleton<ShopPrefsManager>.I.setCurrentDistanceBonusTresholdData(this.currentSceneIndex,currentBonusDistanceIndex);
                print("currentBonusDistanceIndex+1, set in prefs");
            }
        }
    }

    private void Update()
    {
        // The cast truncates, for example 12.9 becomes 12, so the equality checks in LateUpdate
        // compare whole meters. Update runs before LateUpdate, so LateUpdate sees this frame's
        // distance.
        if (Application.loadedLevel >= 3)
          this.passedDistance = (int)Vector3.Distance(startingPosition.position, playerPosition.position);
    }
}
