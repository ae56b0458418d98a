using UnityEngine;

public class GameCamera : MonoBehaviour {

    public static Camera mainCamera;

    // Use this for initialization
    void Awake() {
        mainCamera = GetComponent<Camera>();
    }
    void Start() {
    }

    // Update is called once per frame
    void LateUpdate() {
        // The field of view widens by 30% of the extra speed: speedMultiple 2 gives 1.3, so the
        // target is 78 degrees.
        float speedAnimMultiple = 1 + (GameDate.speedMultiple - 1) * 0.3f;
        // Eases toward the target at a rate of 8 per second instead of snapping.
        mainCamera.fieldOfView = mainCamera.fieldOfView + (60 * speedAnimMultiple - mainCamera.fieldOfView) * Time.deltaTime * 8;
    }
}
