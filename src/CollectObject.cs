/*
 * Handles a pickup touched by a trigger collider. It spawns an effect, and when the game manager
 * enables collectibles it destroys the pickup, plays a coin sound and lowers the level's remaining
 * coin count. The reward comes from this object's fields when overrideLevelSettings is set, and
 * from the game manager's shared settings otherwise. Only the first set flag, in the order health,
 * score, time, gas, is applied. When the count reaches zero and the manager allows it, the level
 * is won.
 */
using UnityEngine;

public class CollectObject : MonoBehaviour
{
	[Header("Effect")]
	public GameObject CollectEffectPrefab;
	
	public bool overrideLevelSettings;
	[Header("Override Settings")]
	public bool collectForHealth;
	public bool collectForScore;
	public bool collectForTime;
	public bool collectForGas;
	public int collectValue;

	public void OnTriggerEnter(Collider other)
	{		
		if(CollectEffectPrefab != null)
		{	
			GameObject effect = (GameObject)Instantiate(CollectEffectPrefab, transform.position, Quaternion.identity);
			// The effect is spawned and destroyed after five seconds even when collectibles are
			// disabled.
			Destroy(effect, 5f);
		}		
		
		if(ALRORIOSingleton<GameManager>.I.UseCollectibles)
		{
			// Destroy takes effect at the end of the frame, so the rest of this method still runs
			// with this object's fields.
			Destroy (transform.gameObject);
			SoundManager.Instance.PlayCoin();
			ALRORIOSingleton<P_Levels>.I.totalLevelCoins--;
			
			if(overrideLevelSettings)
			{
				if(collectForHealth)
				{						
					ALRORIOSingleton<PickupText>.I.ShowPickupToggle("Health +" + collectValue, true, 3, true);						
					ALRORIOSingleton<ReferenceManager>.I.player.GetComponent<Player>().MPlayerHealth += collectValue;
					
					// Clamps current health to PlayerHealth; for example, 90 plus 20 with a cap of
					// 100 leaves 100.
					if(ALRORIOSingleton<ReferenceManager>.I.player.GetComponent<Player>().MPlayerHealth > ALRORIOSingleton<ReferenceManager>.I.player.GetComponent<Player>().PlayerHealth)
						ALRORIOSingleton<ReferenceManager>.I.player.GetComponent<Player>().MPlayerHealth = ALRORIOSingleton<ReferenceManager>.I.player.GetComponent<Player>().PlayerHealth;
				}
				else if(collectForScore)
				{
					ALRORIOSingleton<GameManager>.I.collectableLevelScore += collectValue;

					ALRORIOSingleton<ReferenceManager>.I.player.GetComponent<ScoreSystem>().RoundScore += collectValue;
				}
				else if(collectForTime)
				{
					// Negative values already print their minus sign, so a plus is added only for
					// zero or more; for example, -5 shows "Time -5".
					if(collectValue < 0)
						ALRORIOSingleton<PickupText>.I.ShowPickupToggle("Time " + collectValue, true, 3, true);
					else
						ALRORIOSingleton<PickupText>.I.ShowPickupToggle("Time +" + collectValue, true, 3, true);	

					// The override amount is passed in, while the shared branch calls
					// AddCollectableTime with no argument.
					ALRORIOSingleton<MinuteCounter>.I.AddCollectableTimeOverride(collectValue);
				}
				else if(collectForGas)
				{
					// Random.Range on ints excludes the maximum, so a value of 10 becomes 0 to 9,
					// and the field itself is overwritten.
					collectValue = Random.Range(0, collectValue);
					
					
					ALRORIOSingleton<FlipInfoText>.I.ShowFlipToggle("Gas Bonus +" + collectValue, true, 3, true);
					
					
					// Gas capacity and current gas both grow by the same rolled amount.
					ALRORIOSingleton<ReferenceManager>.I.player.playerGas += collectValue;
					
					ALRORIOSingleton<ReferenceManager>.I.player.currentPlayerGas += collectValue;
				}
				
			}
			else
			{
				// The shared settings have no gas case, so only a health, score or time reward
				// applies here.
				if(ALRORIOSingleton<GameManager>.I.collectForHealth)
				{						
					ALRORIOSingleton<PickupText>.I.ShowPickupToggle("Health +" + ALRORIOSingleton<GameManager>.I.collectValue, true, 3, true);						
					ALRORIOSingleton<ReferenceManager>.I.player.GetComponent<Player>().MPlayerHealth += ALRORIOSingleton<GameManager>.I.collectValue;
					
					if(ALRORIOSingleton<ReferenceManager>.I.player.GetComponent<Player>().MPlayerHealth > ALRORIOSingleton<ReferenceManager>.I.player.GetComponent<Player>().PlayerHealth)
						ALRORIOSingleton<ReferenceManager>.I.player.GetComponent<Player>().MPlayerHealth = ALRORIOSingleton<ReferenceManager>.I.player.GetComponent<Player>().PlayerHealth;
				}
				else if(ALRORIOSingleton<GameManager>.I.collectForScore)
				{
					ALRORIOSingleton<GameManager>.I.collectableLevelScore += ALRORIOSingleton<GameManager>.I.collectValue;

					ALRORIOSingleton<ReferenceManager>.I.player.GetComponent<ScoreSystem>().RoundScore += ALRORIOSingleton<GameManager>.I.collectValue;
				}
				else if(ALRORIOSingleton<GameManager>.I.collectForTime)
				{
					if(ALRORIOSingleton<GameManager>.I.collectValue < 0)
						ALRORIOSingleton<PickupText>.I.ShowPickupToggle("Time " + ALRORIOSingleton<GameManager>.I.collectValue, true, 3, true);
					else
						ALRORIOSingleton<PickupText>.I.ShowPickupToggle("Time +" + ALRORIOSingleton<GameManager>.I.collectValue, true, 3, true);	

					ALRORIOSingleton<MinuteCounter>.I.AddCollectableTime();
				}
			}

			// Checked after the decrement, so collecting the last coin calls OnWin when
			// CanTriggerLevelEnd is true.
			if(ALRORIOSingleton<P_Levels>.I.totalLevelCoins == 0 && ALRORIOSingleton<GameManager>.I.CanTriggerLevelEnd)
			{
				ALRORIOSingleton<GameManager>.I.OnWin();
			}
		}
	}	
}
