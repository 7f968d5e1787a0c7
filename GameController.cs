/*
 * A scene component that holds the money total, found lazily through Instance and raised by
 * GimmeMoney.
 */
using UnityEngine;

public class GameController : MonoBehaviour {

    static GameController _instance;

    public static GameController Instance {
        get {
            if (_instance == null) {
                _instance = FindObjectOfType<GameController>();
            }
            return _instance;
        }
    }

    public int money;

    public void GimmeMoney(int amount)
    {
        money += amount;
    }
}
