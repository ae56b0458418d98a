using UnityEngine;

/// <summary>
/// A gold coin on the road.
/// </summary>
public class Props : MonoBehaviour {

    public static bool isMagnet = false;

    /// <summary>
    /// Picked up by the player: one gold more, and the coin is gone.
    /// </summary>
    public void Initiate() {
        PlayerDate.playerGold += 1;
        gameObject.SetActive(false);
    }
}
