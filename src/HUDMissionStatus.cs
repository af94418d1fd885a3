/*
 * Shows a countdown once per second and returns to the main menu when it runs out.
 */
using UnityEngine;

public class HUDMissionStatus : MonoBehaviour {

	public UIBitmapFont title;
	public UIBitmapFont subtitle;
	public UIBitmapFont contador;


	private int segundos;

	public void startContadorParaMenu(int countDownSeconds) {

		segundos = countDownSeconds;
		this.contador.text = string.Empty;

		InvokeRepeating ("atualizarContador", 0.1f, 1f);
	}

	private void atualizarContador() {

		// The value is shown before the decrement: 3 shows 3, 2 and 1, then leaves on that third
		// tick.
		this.contador.text = string.Empty + segundos;

		segundos--;

		if (segundos <= 0) {

			TGAircraftFacade.returnT0MainMenu ();
		}
	}
}
