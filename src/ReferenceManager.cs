/*
 * Caches the selected car's Player and ScoreSystem; RefreshRefrences must run again after the
 * selection changes, since GameManager.OnWin reads scoreSystem from here.
 */
using UnityEngine;

public class ReferenceManager : ALRORIOSingleton<ReferenceManager>
{
    public Player player;
    public ScoreSystem scoreSystem;

    /// <summary>
    /// Takes both from the selected vehicle.
    /// </summary>
    public void RefreshRefrences()
    {
        GameObject vehicle = ALRORIOSingleton<VehicleSelection>.I.SelectedVehicle;
        player = vehicle.GetComponent<Player>();
        scoreSystem = vehicle.GetComponent<ScoreSystem>();
    }
}
