/*
 * Holds the player's gold, saved to and read from PlayerPrefs under one key.
 */
using UnityEngine;

public class PlayerDate {

    public static int playerGold = 0;//金币

    public static void Save() {
        PlayerPrefs.SetInt("playerGold", playerGold);
    }

    public static void Load() {
        playerGold = PlayerPrefs.GetInt("playerGold");
    }
}
