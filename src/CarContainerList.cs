/*
 * Maps a car-type name to a list of cars through parallel lists, where keys[i] names value[i]; Add
 * keeps both lists in step.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class CarContainerList {

    public List<string> keys = new List<string>();
    public List<CarList> value = new List<CarList>();

    public CarContainerList() {
    }

    public void Add(string key) {
        if (!keys.Contains(key)) {
            keys.Add(key);
            value.Add(new CarList());
        }
    }

    public bool ContainsKey(string key) {
        if (keys.Contains(key)) {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 获取车辆列表.
    /// </summary>
    /// <returns>The car list.</returns>
    /// <param name="key">Key.</param>
    public List<Car> GetCarList(string key) {
        // A key that was never added gives index -1 and the indexer throws, so callers check
        // ContainsKey first.
        int index = keys.IndexOf(key);
        return value[index].cars;
    }

    [System.Serializable]
    public class CarList {
        public List<Car> cars = new List<Car>();
    }

}
