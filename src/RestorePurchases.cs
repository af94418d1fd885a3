using UnityEngine;

public class RestorePurchases : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	/// <summary>
	/// Forwards to billing on every press, with no guard against repeated taps.
	/// </summary>
	public void OnRestorePurchasesPress (){
		TGTools.Billing.RestorePurchases();
	}
}
