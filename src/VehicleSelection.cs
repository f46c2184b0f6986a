/*
 * Runs the vehicle selection screen: a camera glides between camPositions while two wrapping
 * indices track the shown position and the next one. SelectVehicle turns the current index into
 * SelectedVehicle. ShowVehicleSelection swaps cameras, resets the vehicle and starts the cycle at
 * the first position.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;


public class VehicleSelection : ALRORIOSingleton<VehicleSelection>
{

    [Tooltip("If disabled the menu Item is also automatically hidden")]
    public bool Disabled = false;
    [Tooltip("This is the camera used for the vehicle selection")]
    public GameObject vehicleSelectionCam;
    [Tooltip("this is the index of the current camera position within the Cam Positions array ALWAYS needs to be 0")]
    public int currentVehicleIndex;
    [Tooltip("This is the next vehicle index always need to be set to 1 more than current vehicle cam")]
    int nextVehicleIndex = 1;
    /// <summary>
    /// Passed to MoveObject as the move's duration in seconds, so 0.5 gives a rate of 2 and a
    /// half-second glide.
    /// </summary>
    [Tooltip("The speed from 0-1 we want the camera to move")]
    public float camMoveSpeed;
    [Tooltip("The positions of each camera, just use empty game objects ")]
    public Transform[] camPositions;
    [Tooltip("This is the vehicles you will put in there, make sure that each vehicle is a duplicate of the main vehicle, Rename it and save it as a seperate prefab, but also make sure that the vehicles in here are the ACTUAL vehicles the player will use")]
    public GameObject[] PlayableVehicles;
    [Tooltip("This is the currently selected vehicle")]
    public GameObject SelectedVehicle;
    [Tooltip("The GUI elements to hide")]
    public GameObject[] GuiButtons;
     

    private bool moving;

    public void ShowVehicleSelection()
    {
        P_Levels.I.mainCamera.SetActive(false);
        P_Levels.I.vehicleSelectionCamera.SetActive(true);
        Menu.Instance.Activate("VehicleSelection");
        VehicleSelection.I.SelectedVehicle.transform.position = VehicleSelection.I.SelectedVehicle.GetComponent<Player>().startingPos;
        VehicleSelection.I.SelectedVehicle.transform.rotation = VehicleSelection.I.SelectedVehicle.GetComponent<Player>().startingRot;
        // With current on the last position and next at 0, the move goes from the last position to
        // the first, and SwitchToNextVehicle then leaves current 0 and next 1.
        this.currentVehicleIndex = camPositions.Length - 1;
        this.nextVehicleIndex = 0;
        SelectNextVehicle();
    }


    public void Start()
    {
        SelectVehicle();

        if(Disabled == true)
        {
            foreach(var i in GuiButtons)
            {
                i.SetActive(false);
            }
        }
    }


    public void SelectVehicle()
    {
        // PlayableVehicles is read with the camera position index, so its entries pair with
        // camPositions by index, and camera moves don't change SelectedVehicle until this runs.
        SelectedVehicle = PlayableVehicles[currentVehicleIndex];
        ReferenceManager.I.RefreshRefrences();
    }

    public void PlaceVehicleAtStartingPosition()
    {
        SelectedVehicle.transform.position = P_Levels.I.startingPosition.position;
        SelectedVehicle.transform.rotation = P_Levels.I.startingPosition.rotation;
    }



    // use this to make it so the camerea moves between positions
    IEnumerator MoveObject(Transform thisTransform, Vector3 startPos, Vector3 endPos, float time)
    {
        // This runs before the first yield, so the indices advance as soon as StartCoroutine is
        // called; the start and end positions were already read as arguments, so the glide still
        // uses the old pair.
        this.SwitchToNextVehicle();
        float i = 0.0f;
        float rate = 1.0f / time;
        while (i < 1.0f)
        {
            // Lerp clamps i above 1, so the last frame lands exactly on endPos.
            i += Time.deltaTime * rate;
            thisTransform.position = Vector3.Lerp(startPos, endPos, i);
            yield return new WaitForEndOfFrame();
        }
    }


    public void SelectNextVehicle()
    {
        StartCoroutine(MoveObject(vehicleSelectionCam.transform, camPositions[currentVehicleIndex].position, camPositions[nextVehicleIndex].position, camMoveSpeed));
    }


    void SwitchToNextVehicle()
    {


        // Both indices wrap from the last position to 0: with 3 positions, current 2 and next 0
        // become 0 and 1.
        if (nextVehicleIndex >= camPositions.Length - 1)
        {
            nextVehicleIndex = 0;
        }
        else
        {
            nextVehicleIndex++;
        }


        if (currentVehicleIndex >= camPositions.Length - 1)
        {
            currentVehicleIndex = 0;
        }
        else
        {
            currentVehicleIndex++;
        }
    }


}
