using UnityEngine;

public class Hide3PersonControllerOnDesktop : MonoBehaviour {

	// Use this for initialization
	void Start () {

        // Keeps this object active only on mobile platforms; desktop builds switch it off at
        // start.
        gameObject.SetActive(Application.isMobilePlatform);
				
	}
}
