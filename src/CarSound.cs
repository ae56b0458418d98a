/*
 * Plays the player car's engine sounds while a game is running. A start clip plays first, then
 * idle and acceleration loops crossfade depending on whether the speed multiplier is 1, and their
 * pitch follows the car's speed. Leaving the Gaming state stops and hides all three sources.
 */
using UnityEngine;

public class CarSound : MonoBehaviour {

    private Car playerCar;
	// Use this for initialization
	void Start () {
        playerCar = GameManger.getCurCar;
    }
	
	// Update is called once per frame
	void Update () {
        if (GameDate.gameStatus == GameStatus.Gaming) {
            // The active flag of car_start marks progress: the first Gaming frame plays it, and
            // later frames start the two loops once.
            if (car_start.gameObject.activeSelf == false) {
                car_start.gameObject.SetActive(true);
                car_start.Play();
            }
            else {
                if (car_Deful.gameObject.activeSelf == false) {
                    car_Deful.gameObject.SetActive(true);
                    car_Deful.Play();
                    car_Accelerate.gameObject.SetActive(true);
                    car_Accelerate.Play();
                }

                if (GameDate.speedMultiple == 1) {
                    // Each value eases toward its target by deltaTime*3 of the gap, so volume 0 at
                    // a deltaTime of 0.02 becomes 0.06. Idle pitch aims at speed/40, so a speed of
                    // 40 gives pitch 1.
                    car_Deful.volume = car_Deful.volume + (1 - car_Deful.volume) * Time.deltaTime * 3;
                    car_Accelerate.volume = car_Accelerate.volume + (0 - car_Accelerate.volume) * Time.deltaTime * 3;

                    car_Deful.pitch = car_Deful.pitch + (playerCar.getMoveSpeed / 40 - car_Deful.pitch) * Time.deltaTime * 3;
                }
                else {
                    car_Deful.volume = car_Deful.volume + (0 - car_Deful.volume) * Time.deltaTime * 3;
                    car_Accelerate.volume = car_Accelerate.volume + (1 - car_Accelerate.volume) * Time.deltaTime * 3;

                    car_Accelerate.pitch = car_Accelerate.pitch + (playerCar.getMoveSpeed / 100 - car_Accelerate.pitch) * Time.deltaTime * 3;
                }

            }
        }
        else {
            if (car_start.gameObject.activeSelf == true) {
                car_start.gameObject.SetActive(false);
                car_Deful.gameObject.SetActive(false);
                car_Accelerate.gameObject.SetActive(false);
                car_start.Stop();
                car_Deful.Stop();
                car_Accelerate.Stop();
            }
        }
	}

    public AudioSource car_start;
    public AudioSource car_Deful;
    public AudioSource car_Accelerate;
    public AudioSource car_Wind;
}
