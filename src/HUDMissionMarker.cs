/*
 * Moves a yellow highlight backwards along a row of marker images every 0.3 s, and swaps that row
 * for a mirrored arrow when the target is behind.
 */
using UnityEngine;
using UnityEngine.UI;

public class HUDMissionMarker : MonoBehaviour {
	
	public Image[] lstImages;
	private int indice;

	public UIBitmapFont bitmapFont;


	private int state;

	public RectTransform missionArrow;


	void Start() {
		InvokeRepeating ("UpdateMissionMarker", 0.01f, 0.3f);
	}


	void UpdateMissionMarker() {

		// Steps the index down with wrap, e.g. with three images the index goes 0, 2, 1, 0.
		indice = indice - 1 < 0 ? lstImages.Length - 1 : indice - 1;

		for (int i = 0; i < lstImages.Length; i++) {

			lstImages [i].color =  i == indice ? Color.yellow : Color.green;
		}
	}


	public void setArrowMarker(bool isBehindAirplane, bool left) {

		int wannaState = isBehindAirplane ? 1 : 2;

		// state starts at 0, so the first call always sets the images' visibility.
		if (state != wannaState) {

			state = wannaState;

			if (state == 1) {

				for (int i = 0; i < lstImages.Length; i++) {
					lstImages [i].enabled = false;
				}

			} else {

				for (int i = 0; i < lstImages.Length; i++) {
					lstImages [i].enabled = true;
				}

			}
		}


		// When behind, the arrow's x scale is 1 for left and -1 for right; otherwise it is scaled
		// to zero.
		missionArrow.localScale = isBehindAirplane ? new Vector3 (left ? 1f : -1f, 1f, 1f) :
			Vector3.zero;
	}
}
