/*
 * Editor tool that, when Execute is ticked, turns this object to look at other, can turn other to
 * look straight back, and then removes itself.
 */
using UnityEngine;

[ExecuteInEditMode]
public class AdjustForward : MonoBehaviour {
	public Transform other;
	public bool Execute;
	public bool AdjustOther = true;
	public bool AutoRemove = true;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (Execute && other != null) {
			Execute = false;
			
			Vector3 direction = other.position - transform.position;

			transform.rotation = Quaternion.LookRotation(direction);

			if(AdjustOther){
				other.rotation = Quaternion.LookRotation(-direction);
			}

			if(AutoRemove){
				// Edit mode needs the immediate form of destroy.
				DestroyImmediate(this);
			}
		}
	}
	
}
