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
    /// Removes the button when ads are unsupported. Initialization finishes later, so a click before
    /// the zone is ready shows no ad and gives nothing.
    /// </summary>
    public override void Init()
    {
        base.Init();
        if (!Advertisement.isInitialized)
            Advertisement.Initialize(AppId, Testing);
        if (!Advertisement.isSupported)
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
