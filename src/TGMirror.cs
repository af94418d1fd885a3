/*
 * Builds a reflected copy for a menu. activateMirrors hides the object's current children, moves
 * the listed transforms under it, activates them and puts them on the MenuReflection layer. It
 * then flips this object's y scale to mirror them, and negates the axis of any turbine manager
 * among them so its spin matches the reflection.
 */
using UnityEngine;
 
public class TGMirror : MonoBehaviour 
{
	public Transform[] lstMirrors;

    public void activateMirrors()
    {
		//reseta os mirrors pra eles voltarem pra suas posições originais
		for (int i = 0; i < lstMirrors.Length; i++) 
		{
			// Detaching the mirrors first keeps the loop below from deactivating them; their world
			// poses are kept.
			lstMirrors[i].transform.SetParent(null, true);
		}

		//desativa todos os filhos originais do mirror
		foreach(Transform child in this.transform)
		{
			child.gameObject.SetActive(false);
		}

        
        for (int i = 0; i < lstMirrors.Length; i++) 
        {
            lstMirrors[i].transform.SetParent(this.transform, true);
            lstMirrors[i].gameObject.SetActive(true);
			TGTurbineManager tgt = lstMirrors[i].GetComponent<TGTurbineManager>();
			if(tgt != null)
			{
				tgt.axis = -lstMirrors[i].GetComponent<TGTurbineManager>().axis;
			}

			lstMirrors[i].gameObject.layer = LayerMask.NameToLayer("MenuReflection");
        }

        // Each call negates y again, so a second call flips the object back.
        this.transform.localScale = 
            new Vector3(
                this.transform.localScale.x,
                -this.transform.localScale.y,
                this.transform.localScale.z);
    }
}
