/*
 * Deactivates the GameObject it is attached to as soon as its Start runs.
 */
using UnityEngine;

public class SetOffOnFinal : MonoBehaviour {

	void Start () {
        gameObject.SetActive(false);
	}
}
