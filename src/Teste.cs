/*
 * Edit-mode helper with manual actions: ticking execute runs findRaycastTargets once, and the
 * public methods print mesh volumes or change the color or text of every bitmap-font label.
 */
using UnityEngine;

using UE = UnityEngine;

[ExecuteInEditMode]
public class Teste : MonoBehaviour {

    public bool execute;
    public GameObject[] toCalculateMass;
    public Transform transfTeste;

	void Start () {
	    
	}
	
    void Update(){
        if(execute){

            // Cleared first so the action runs once each time the box is ticked.
            execute = false;

            findRaycastTargets();

        }
    }

    public void findRaycastTargets(){
    }

    public void calcularAsMassas(){
        
        for (int i = 0; i < toCalculateMass.Length; i++)
        {
            Mesh mesh = toCalculateMass[i].GetComponent<MeshFilter>().mesh;
            // When transfTeste is set, it is used for every mesh instead of each object's own
            // transform.
            float v = TGStaticsAndTools.VolumeOfMesh(mesh, transfTeste == null ? toCalculateMass[i].transform : transfTeste);

            print(toCalculateMass[i].name + " " + v);
        }


    }

	public void mudarAsCores () {
		UIBitmapFont[] bs = GetComponentsInChildren<UIBitmapFont>();
		for (int i = 0; i < bs.Length; i++)
		{
			bs[i].color = new Color(0, 255, 0);
		}
	}

	/// <summary>
	/// Two passes: every label gets a trailing space before any is trimmed, so each text is set
	/// twice and ends as it began.
	/// </summary>
	public void recriarOsTextos () {
		UIBitmapFont[] bs = FindObjectsOfType<UIBitmapFont>();
		for (int i = 0; i < bs.Length; i++)
		{
			bs[i].text += " ";
		}
		for (int i = 0; i < bs.Length; i++)
		{
			bs[i].text = bs[i].text.Substring(0, bs[i].text.Length - 1);
		}
	}
}
