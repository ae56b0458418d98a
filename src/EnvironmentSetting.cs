/*
 * Applies the day or night look when the scene loads, using the static environmentType, which must
 * be set before this object's Awake runs. CarEffects reads the same field for head lights.
 */
using UnityEngine;

public enum EnvironmentType
{
    day,
    night
}

public class EnvironmentSetting : MonoBehaviour {

    public static EnvironmentType environmentType;

    public Material daySkyBox;//背景
    public Material nightSkyBox;//背景
    public Light sun;
    public Light ambientSun;

    private void Awake() {
        switch (environmentType) {
            case EnvironmentType.day:
                RenderSettings.fog = false;
                RenderSettings.ambientLight = new Color(0.43f, 0.48f, 0.52f, 1f);
                RenderSettings.skybox = daySkyBox;
                sun.gameObject.SetActive(true);
                sun.color = new Color(1f, 0.8f, 0.72f, 1f);
                sun.intensity = 1f;
                ambientSun.color = new Color(1f, 0.8f, 0.72f, 1f);
                ambientSun.intensity = 0.5f;
                break;
            case EnvironmentType.night:
                RenderSettings.fog = true;
                RenderSettings.ambientLight = new Color(0.1f, 0.2f, 0.3f, 1f);
                RenderSettings.skybox = nightSkyBox;
                // At night the sun object is disabled and fog is turned on, which leaves
                // ambientSun as the only one of the two lights.
                sun.gameObject.SetActive(false);
                ambientSun.color = new Color(0.73f, 0.9f, 1f, 1f);
                ambientSun.intensity = 1f;
                break;
        }
    }
}
