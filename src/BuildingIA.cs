/*
 * Makes a building briefly detect overlaps. After a random delay of up to two seconds, it turns
 * its box collider into a trigger and adds a gravity-free rigidbody. It reacts to the first
 * trigger contact only. One second later it removes the rigidbody, the collider and this
 * component.
 */
using UnityEngine;

public class BuildingIA : MonoBehaviour {

	bool executou;

	void AddColliders() {
		BoxCollider box = gameObject.GetComponent<BoxCollider>();
		box.isTrigger = true;

		Rigidbody rigid = gameObject.AddComponent<Rigidbody>();
		rigid.useGravity = false;
		Invoke ("RemoveCollider", 1f);
	}

	// Use this for initialization
	void Start () {
		Invoke ("AddColliders", Random.Range(0, 2f));
	}


	void OnTriggerEnter(Collider other) {
		if (executou == true) {
			return;
		}

		executou = true;

		// Only a building of nearly the same height is shortened by one unit. Example: heights 10
		// and 10.5 differ by 0.5, so the other building's y scale drops from 10.5 to 9.5.
		if (Mathf.Abs (gameObject.transform.localScale.y - other.gameObject.transform.localScale.y) < 1f) {
			other.transform.localScale = new Vector3 (other.transform.localScale.x, other.transform.localScale.y - 1f, other.transform.localScale.z);
		}
	}

	void RemoveCollider() {
		Destroy (gameObject.GetComponent<Rigidbody> ());
		Destroy (gameObject.GetComponent<BoxCollider> ());
		Destroy (gameObject.GetComponent<BuildingIA> ());
	}


}
