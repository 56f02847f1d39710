/*
 * Switches the player among three control modes (driving, first person and third person) by
 * toggling the vehicle, cameras, the input script and UI panels. The first-person rig is never
 * deactivated. Outside first-person mode it is parked at offPlayer with its input disabled and
 * camera far clip planes cut to 0.4 and 0.2, so those cameras render almost nothing. Start enters
 * vehicle mode. The To*Pos methods copy positions between the rigs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WholeGameManager : MonoBehaviour {
    public GameObject vehicle;
    public GameObject RCCCanvis;
    public GameObject VehicleCam;
    public GameObject FPSCam;
    public GameObject GunCam;
    public GameObject FPS;
    public GameObject FPSPanel;
    public GameObject TPSPanel;
    public GameObject TPS;

    public Transform offPlayer;
    public Transform FPSSpawn;


    // Start is called before the first frame update
    void Start() {
        VehicleMode();
    }

    // Update is called once per frame
    void Update() {

    }
    public void VehicleMode() {
        if (!vehicle.gameObject.activeSelf) {
            vehicle.gameObject.SetActive(true);
            VehicleCam.gameObject.SetActive(true);
        }
        FPSCam.GetComponent<Camera>().farClipPlane = 0.4f;
        GunCam.GetComponent<Camera>().farClipPlane = 0.2f;
        FPS.transform.position = offPlayer.position;
        // Places the vehicle beside the third-person body: a body at (0, 0, 0) puts the vehicle at
        // (5, 1, 0).
        vehicle.transform.position = new Vector3(TPS.transform.position.x + 5, TPS.transform.position.y + 1, TPS.transform.position.z);

        TPS.gameObject.SetActive(false);
        FPS.transform.GetComponent<InputControl>().enabled = false;
        RCCCanvis.gameObject.SetActive(true);
        FPSPanel.gameObject.SetActive(false);
        TPSPanel.gameObject.SetActive(false);
    }
    public void FPSMode() {
        // A pending move from TPSMode would otherwise put this player off the map.
        StopAllCoroutines();
        if (vehicle.gameObject.activeSelf) {
            vehicle.gameObject.SetActive(false);
            VehicleCam.gameObject.SetActive(false);
        }
        FPSCam.GetComponent<Camera>().farClipPlane = 12000f;
        GunCam.GetComponent<Camera>().farClipPlane = 15f;
        // Puts the first-person rig one unit along x from where the third-person body stands.
        FPS.transform.position = new Vector3(TPS.transform.position.x + 1, TPS.transform.position.y, TPS.transform.position.z);
        FPS.transform.GetComponent<InputControl>().enabled = true;
        RCCCanvis.gameObject.SetActive(false);
        FPSPanel.gameObject.SetActive(true);
        TPSPanel.gameObject.SetActive(false);
        TPS.gameObject.SetActive(false);
    }

    public void TPSMode() {
        if (vehicle.gameObject.activeSelf) {
            vehicle.gameObject.SetActive(false);
            VehicleCam.gameObject.SetActive(false);
        }

        FPSCam.GetComponent<Camera>().farClipPlane = 0.4f;
        GunCam.GetComponent<Camera>().farClipPlane = 0.2f;
        FPS.transform.GetComponent<InputControl>().enabled = false;
        RCCCanvis.gameObject.SetActive(false);
        FPSPanel.gameObject.SetActive(false);
        TPSPanel.gameObject.SetActive(true);
        TPS.gameObject.SetActive(true);
        // The first-person rig is moved to offPlayer only after 0.1 s; FPSMode stops this
        // coroutine if it is still pending.
        StartCoroutine(NewPlace());
    }
    public void ToFPSPos() {
        // Moves the spawn marker, not the first-person rig itself.
        FPSSpawn.position = TPS.transform.position;
        FPSSpawn.rotation = TPS.transform.rotation;
    }
    public void ToVehiclePos() {
        TPS.transform.position = vehicle.transform.position;
        TPS.transform.rotation = vehicle.transform.rotation;
    }
    public void ToTPSPos() {
        // Offsets the third-person body 2 units in both x and z from the first-person rig.
        TPS.transform.position = new Vector3(FPS.transform.position.x + 2, FPS.transform.position.y, FPS.transform.position.z + 2);
    }
    IEnumerator NewPlace() {
        yield return new WaitForSeconds(0.1f);
        FPS.transform.position = offPlayer.position;
    }
    IEnumerator NewPlaceVehicle() {
        yield return new WaitForSeconds(0.1f);
        FPS.transform.position = offPlayer.position;
    }
}
