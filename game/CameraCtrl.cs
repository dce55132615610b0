/*
 * Each unpaused frame, snaps the camera, eye, turret and their rotation pivots to the tank's
 * position with fixed vertical offsets, the camera 9 units above. Start finds the turret object,
 * Paota, at a path that depends on the level.
 */
using UnityEngine;

public class CameraCtrl : MonoBehaviour {
    public Transform Cam;
    public Transform Eye;
    public Transform Tank;
    Transform Paota;
    public Transform TankRotation;
    public Transform PaotaRotation;
	// Use this for initialization
	void Start () {
        int LevelIndex = PlayerPrefs.GetInt("LI");
        // Levels 9, 16 and 21 keep Paota under Sprite Main; all other levels use a top-level
        // Paota.
        if (LevelIndex == 9 || LevelIndex == 16 || LevelIndex == 21)
        {
            Paota = GameObject.Find("Sprite Main/Paota").GetComponent<Transform>();
        }
        else
        {
            Paota = GameObject.Find("Paota").GetComponent<Transform>();
        }
	
	}
	
	// Update is called once per frame
	void Update () {
        if (PauseGameController.GetInstance().GetIsPaused())
        {
            return;
        }
        // The tank pivot sits 0.2 below the tank, and the turret and its pivot sit 0.1 above.
        Eye.position = new Vector3(Tank.position.x,Tank.position.y,Tank.position.z);
        TankRotation.position = new Vector3(Tank.position.x, Tank.position.y-0.2f, Tank.position.z);
        PaotaRotation.position = new Vector3(Tank.position.x, Tank.position.y+0.1f, Tank.position.z);
        Paota.position = new Vector3(Tank.position.x, Tank.position.y+0.1f, Tank.position.z);
        Cam.position = new Vector3(Tank.position.x, Tank.position.y + 9, Tank.position.z);

	
	}
}
