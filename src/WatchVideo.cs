using UnityEngine;
using UnityEngine.Advertisements;

public class WatchVideo : MenuButton
{

    [Header("Not saved")]
    public string AppId;
    public string ZoneId;
    public bool Testing;
    public int AddedCash;

    /// <summary>
    /// Removes the button when ads are unsupported or the zone has no ad ready at init time.
    /// Nothing here brings it back later.
    /// </summary>
    public override void Init()
    {
        base.Init();
        if (!Advertisement.isInitialized)
            Advertisement.Initialize(AppId, Testing);
        if (!(Advertisement.isSupported && Advertisement.IsReady(ZoneId)))
        {
            Destroy(gameObject);
            return;
        }
    }

    public override void OnClick()
    {
        Advertisement.Show(ZoneId, new ShowOptions
        {
            resultCallback = (result) =>
            {
                // Cash is given only for a fully watched ad; skipped or failed views give nothing.
                if (result == ShowResult.Finished)
                {
                    ALRORIOSingleton<ShopPrefsManager>.I.UpdatePlayerCash(AddedCash, "add");
                }
            }
        });
    }

    /// <summary>
    /// Empty override, so the base hover handling does not run.
    /// </summary>
    public override void OnMouseOver()
    {
    }
}
