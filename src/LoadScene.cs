using UnityEngine;

/// <summary>
/// Loads the road ahead of the player while the game runs: a row every 20 units out to 150 ahead,
/// each with a computer car or a gold coin in one random lane.
/// </summary>
public class LoadScene : MonoBehaviour {

    public CarContainer carContainer;
    public GameObject gold;

    private float nextRowZ;

    void Start() {
        nextRowZ = GameManger.getCurCar.transform.position.z + 60;
    }

    void Update() {
        if (GameDate.gameStatus != GameStatus.Gaming) {
            return;
        }
        while (nextRowZ < GameManger.getCurCar.transform.position.z + 150) {
            int lane = Random.Range(0, 3);
            Vector3 pos = new Vector3(lane * 4 - 4, 0, nextRowZ);
            if (GameDate.InProbability(GameDate.loadCarPro)) {
                Car car = (Car)Instantiate(carContainer.GetRandomEnemyCar());
                car.transform.position = pos;
                car.gameObject.SetActive(true);
                car.SetTrackNumber(lane);
                car.Init();
            }
            else if (GameDate.InProbability(GameDate.loadGoldPro)) {
                GameObject coin = (GameObject)Instantiate(gold);
                coin.transform.position = pos;
                coin.SetActive(true);
            }
            nextRowZ += 20;
        }
    }

    /// <summary>
    /// Whether another car is in this car's lane (x within 2) ahead of it by no more than dis.
    /// </summary>
    public static bool InCarDir(Car car, float dis) {
        foreach (Car other in FindObjectsOfType<Car>()) {
            float z = other.transform.position.z - car.transform.position.z;
            if (other != car && Mathf.Abs(other.transform.position.x - car.transform.position.x) < 2 && z > 0 && z <= dis) {
                return true;
            }
        }
        return false;
    }
}
