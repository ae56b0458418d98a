/*
 * Shows a car's visual effects. Awake attaches the effect objects, and Update switches them every
 * frame from global game state and the car's own flags. Buff effects (accelerate, travel, magnet,
 * invincible) exist only for the player car. The head-light object is added for every car, and in
 * the "Game" scene it is set by day or night. Brake and turn signals blink the two assigned side
 * lights and share one timer.
 */
using UnityEngine;

public class CarEffects : MonoBehaviour {

    public GameObject accelObj;
    public GameObject travelObj;
    public GameObject lightObj;
    public GameObject magnetObj;
    public GameObject invincibleObj;

    private float lightTime = 0;
    public GameObject left_Light;
    public GameObject right_Light;

    private Car car;

    private float time;
    private bool isFlash = false;
    private int flashNumber = 0;

    private void Awake() {
        car = GetComponent<Car>();
        if (car.carType == CarType.Player) {
            //车辆Buff特效
            if (accelObj == null) {
                // Each prefab is loaded from a Resources path and made a child at the car's
                // origin. The null check keeps any reference set in the Inspector or by an earlier
                // Awake from being replaced.
                GameObject obj = Resources.Load("Effects/Accel", typeof(GameObject)) as GameObject;
                accelObj = (GameObject)Instantiate(obj);
                accelObj.transform.parent = transform;
                accelObj.transform.localPosition = Vector3.zero;
            }
            if (travelObj == null) {
                GameObject obj = Resources.Load("Effects/Travel", typeof(GameObject)) as GameObject;
                travelObj = (GameObject)Instantiate(obj);
                travelObj.transform.parent = transform;
                travelObj.transform.localPosition = Vector3.zero;
            }
            if (magnetObj == null) {
                GameObject obj = Resources.Load("Effects/MagnetEffects", typeof(GameObject)) as GameObject;
                magnetObj = (GameObject)Instantiate(obj);
                magnetObj.transform.parent = transform;
                magnetObj.transform.localPosition = Vector3.zero;
            }
            if (invincibleObj == null) {
                GameObject obj = Resources.Load("Effects/InvincibleEffects", typeof(GameObject)) as GameObject;
                invincibleObj = (GameObject)Instantiate(obj);
                invincibleObj.transform.parent = transform;
                invincibleObj.transform.localPosition = Vector3.zero;
            }
            // Buffs start hidden, and Update turns each one on while its condition holds.
            accelObj.SetActive(false);
            travelObj.SetActive(false);
            magnetObj.SetActive(false);
            invincibleObj.SetActive(false);
        }
        
        //车灯效果
        if (lightObj == null) {
            GameObject obj = Resources.Load("Effects/Light", typeof(GameObject)) as GameObject;
            lightObj = (GameObject)Instantiate(obj);
            lightObj.transform.parent = transform;
            lightObj.transform.localPosition = Vector3.zero;
        }
        
        // Outside the "Game" scene the light object keeps the active state it was loaded with.
        if (Application.loadedLevelName == "Game") {
            switch (EnvironmentSetting.environmentType) {
                case EnvironmentType.day:
                    if (lightObj != null && lightObj.activeSelf) {
                        lightObj.SetActive(false);
                    }
                    break;
                case EnvironmentType.night:
                    if (lightObj != null && !lightObj.activeSelf) {
                        lightObj.SetActive(true);
                    }
                    break;
            }
        }
    }

    public void Init() {
        // Reruns Awake and fetches car again, so a car that is now Player gets its buff effects.
        // Objects already created are kept, buffs are hidden again and the day/night light is
        // reapplied.
        Awake();
    }

    private void Update() {
        if (car.carType == CarType.Player) {
            if (GameDate.speedMultiple > 1) {
                accelObj.SetActive(true);
                // Rotation is reset in world space every frame, so the effect keeps a fixed
                // orientation however the car turns.
                accelObj.transform.eulerAngles = Vector3.zero;
            }
            else {
                accelObj.SetActive(false);
            }

            if (GameDate.gameStatus == GameStatus.Gaming) {
                travelObj.SetActive(true);
                travelObj.transform.eulerAngles = new Vector3(0, 180, 180);
            }
            else {
                travelObj.SetActive(false);
            }

            if (Props.isMagnet) {
                magnetObj.SetActive(true);
            }
            else {
                magnetObj.SetActive(false);
            }

            if (car.invincible) {
                invincibleObj.SetActive(true);
            }
            else {
                invincibleObj.SetActive(false);
            }
        }

        //车辆特效
        if (car.isBrakes == true) {
            // Both lights take the same new state, the opposite of the left one, so they blink
            // together. With lightTime 1.90 and Time.time 2.05, the gap of 0.15 exceeds 0.1, so
            // both toggle and lightTime becomes 2.05.
            if (left_Light != null && right_Light != null && Time.time - lightTime > 0.1f) {
                lightTime = Time.time;
                bool lightOn = !left_Light.activeSelf;
                left_Light.SetActive(lightOn);
                right_Light.SetActive(lightOn);
            }
        }
        else {
            if (left_Light != null && right_Light != null) {
                // A shiftNumber of -1 blinks only the left light and 1 only the right, leaving the
                // other light as it was. Any other value changes nothing.
                switch (car.shiftNumber) {
                    case 0:
                        left_Light.SetActive(false);
                        right_Light.SetActive(false);
                        break;
                    case -1:
                        LightFlash(left_Light);
                        break;
                    case 1:
                        LightFlash(right_Light);
                        break;
                }
            }
        }
    }

    /// <summary>
    /// 灯光闪烁
    /// </summary>
    private void LightFlash(GameObject obj) {
        // Shares lightTime with the brake blink, so moving from one blink to the other keeps the
        // 0.1-second spacing.
        if (Time.time - lightTime > 0.1f) {
            lightTime = Time.time;
            obj.SetActive(!obj.activeSelf);
        }
    }

    private void Flash() {
    }
}
