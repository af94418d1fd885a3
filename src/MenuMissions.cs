/*
 * Builds the departure list for the menu. Awake parses the missions text asset into Departures
 * records, names their airports from the airports text asset, and seeds saved mission statuses on
 * first run. When an aircraft is selected, MenuItemToSelect replaces the list buttons with that
 * aircraft's departures, and each button's look comes from its saved status: 0 shows a lock, 1
 * ON-TIME and 2 LANDED. Choosing a departure highlights it, draws the route between the matching
 * Earth airports and stores the choice in PlayerPrefs. For a locked departure it starts the unlock
 * purchase, and completing that purchase rebuilds the list.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Xml.Serialization;

public class MenuMissions : MonoBehaviour
{
	
	/// <summary>
	/// Fields marked XmlAttribute map to XML attributes, while the XmlIgnore ones are filled in
	/// during parsing and are not serialized.
	/// </summary>
	[System.Serializable]
	public struct Departures
	{
		
		[XmlAttribute("flight")]
		public int FLIGHT;
		[XmlAttribute("time")]
		public string TIME;
		[XmlAttribute("status")]
		public int STATUS;
		[XmlAttribute("bundle")]
		
		public string BUNDLE;
		[XmlAttribute("from")]
		public string FROM;
		[XmlAttribute("to")]
		public string TO;
		[XmlAttribute("distance")]
		public string DISTANCE;
		
		[XmlIgnore]
		public string FROM_NAME;
		[XmlIgnore]
		public string TO_NAME;
		[XmlIgnore]
		public string FROM_ICAO;
		[XmlIgnore]
		public string TO_ICAO;
		[XmlIgnore]
		public string ROUTE;
		
	}
	
	public TextAsset missions;
	public TextAsset airports;
    public GameObject missionPrefab;
	public RectTransform scrollContent;
	Departures[] departures;
	public TGDrawRoute drawRoute;
    public Transform[] earthAirports;
    public GameObject flyButton;
   
    void Start ()
	{
		
        
	}
	
	void Awake ()
	{
		drawRoute.Initialize ();
		
		// First run only: flight 1 of every in-app bundle is set to status 1, and the flag stops
		// this from repeating.
		if (PlayerPrefs.GetInt ("MISSIONS_SAVE_GAME") == 0) {
			foreach (TGInAppPurchase purchase in TGInApps.INAPPS) {
				PlayerPrefs.SetInt ("MISSION_STATUS_" + purchase.bundle + "_" + 1, 1);
			}
			PlayerPrefs.SetInt ("MISSIONS_SAVE_GAME", 1);
			PlayerPrefs.Save ();
		}
		
		string[] _airports = airports.text.Split ('\n');
		// Each departure takes four non-empty lines, BUNLDE:, FROM:, TO: and DISTANCE:, so the
		// array holds the line count divided by four; a record is completed, and n advanced, only
		// at its DISTANCE: line.
		string[] _missions = missions.text.Split (new string[]{"\n"}, System.StringSplitOptions.RemoveEmptyEntries);
		departures = new Departures[_missions.Length / 4];
		int n = 0;
		
		int flightNumber = 1;
		for (int i = 0; i < _missions.Length; i++) {
			// Flight numbers restart at 1 whenever the bundle differs from the previous record's,
			// so each aircraft's flights count 1, 2, 3 in file order.
			if (_missions [i].StartsWith ("BUNLDE:")) {
				string[] splited = _missions [i].Split (':');
				departures [n].BUNDLE = splited [1].Trim ();
				if (n > 0) {
					if (departures [n].BUNDLE != departures [n - 1].BUNDLE) {
						flightNumber = 1;
					}
				}
			} else if (_missions [i].StartsWith ("FROM:")) {
				string[] splited = _missions [i].Split (':');
				departures [n].FROM = splited [1].Trim ();
				// The ICAO is the text after the first underscore of the value; the first airports
				// line that starts with it supplies the name after its first dash, and with no
				// match the name and ICAO stay null.
				string icao = splited [1].Split ('_') [1];
				foreach (string s in _airports) {
					if (s.StartsWith (icao)) {
						departures [n].FROM_NAME = s.Split ('-') [1].Trim ();
						departures [n].FROM_ICAO = icao;
						break;
					}
				}
			
			
			} else if (_missions [i].StartsWith ("TO:")) {
				string[] splited = _missions [i].Split (':');
				departures [n].TO = splited [1].Trim ();
				string icao = splited [1].Split ('_') [1];
				foreach (string s in _airports) {
					if (s.StartsWith (icao)) {
						departures [n].TO_NAME = s.Split ('-') [1].Trim ();
						departures [n].TO_ICAO = icao;
						break;
					}
				}
			
			} else if (_missions [i].StartsWith ("DISTANCE:")) {
				string[] splited = _missions [i].Split (':');
				departures [n].DISTANCE = splited [1].Trim ();
				// Random.Range with ints excludes the upper bound, so hours run 6 to 16 and
				// minutes 21 to 58, for example 9:34.
				departures [n].TIME = Random.Range (6, 17) + ":" + Random.Range (21, 59);
				departures [n].FLIGHT = flightNumber++;
				// ROUTE, in the form flight_from_to, becomes the button name; SnapTo parses the
				// flight back from its first part and MissionSelected matches on it.
				departures [n].ROUTE = departures [n].FLIGHT + "_" + departures [n].FROM_ICAO + "_" + departures [n].TO_ICAO;
				n++;
			}
		
		}
		
		
		TGMenuItemButton.onMenuItemSelected += MenuItemToSelect;
		TGTools.Billing.onPurchasedInApp += OnPurchasedInApp;
	}
	
	void OnDestroy ()
	{
		TGMenuItemButton.onMenuItemSelected -= MenuItemToSelect;
		if (TGTools.Billing != null) {
			TGTools.Billing.onPurchasedInApp -= OnPurchasedInApp;
		}
	}
	
	/// <summary>
	/// Only the unlockdepartures product is handled: every departure's status is set to 1 and the
	/// last selected aircraft's list is rebuilt.
	/// </summary>
	public void OnPurchasedInApp (string bundle)
	{
		
		if (bundle == "unlockdepartures") {

			foreach (Departures d in departures) {
				PlayerPrefs.SetInt ("MISSION_STATUS_" + d.BUNDLE + "_" + d.FLIGHT, 1);
			}
			PlayerPrefs.Save ();
			MenuItemToSelect (PlayerPrefs.GetString ("MENU_ITEM_BUTTON_LAST_SELECTED"));
		}
	}
	
	public void MenuItemToSelect (string bundle)
	{
		if (bundle == null)
			return;
		
		TGInAppPurchase inapp = TGInApps.getTGInAppPurchase (bundle);
		
		if (inapp == null)
			return;

		// Non-aircraft items leave the list alone; for an aircraft every existing button is
		// destroyed, then one is added per departure with that bundle.
		if (inapp.customData.isAircraft) {
			for (int i = 0; i < departures.Length; i++) {
				for (int c = scrollContent.childCount - 1; c > -1; c--) {
					Button button = scrollContent.GetChild (c).GetComponent <Button> ();
					button.onClick.RemoveListener (() => MissionSelected (button.gameObject));
					Destroy (scrollContent.GetChild (c).gameObject);
				}
			}
			for (int i = 0; i < departures.Length; i++) {
				if (bundle == departures [i].BUNDLE) {
					AddDepartureButton (departures [i]);
				}
			}
		}
	}
	
	/// <summary>
	/// Scrolls the content so the target row comes into view, using rows 104 units apart: flight 4
	/// gives (4 - 1) * 104 - 300 = 12. The canvases are refreshed before and after so the layout
	/// matches.
	/// </summary>
	public void SnapTo (RectTransform target)
	{
		Canvas.ForceUpdateCanvases ();
		
		int flightNumber = int.Parse (target.name.Split ('_') [0]);
        
        RectTransform content = target.transform.parent.GetComponent<RectTransform>();
        
        content.anchoredPosition = new Vector2(content.anchoredPosition.x,((flightNumber - 1) * 104) - 300);

		Canvas.ForceUpdateCanvases ();
	}
	
	public void AddDepartureButton (Departures departure)
	{
       
		GameObject button = GameObject.Instantiate (missionPrefab, scrollContent);
		button.transform.localScale = Vector3.one;
		button.name = departure.ROUTE;
		Button buttonMission = button.GetComponent <Button> ();
		buttonMission.onClick.AddListener (() => MissionSelected (button.gameObject));
		// A missing key reads as 0, so flights that were never seeded or unlocked show as locked.
		int missionStatus = PlayerPrefs.GetInt ("MISSION_STATUS_" + departure.BUNDLE + "_" + departure.FLIGHT);
		
		foreach (Transform ts in button.transform) {
			if (ts.name == "FLIGHT_NUMBER") {
				ts.GetComponent <UIBitmapFont> ().text = departure.FLIGHT.ToString ("00");
			} else if (ts.name == "FLIGHT_FROM") {
				ts.GetComponent <UIBitmapFont> ().text = departure.FROM_NAME;
			} else if (ts.name == "FLIGHT_TO") {
				ts.GetComponent <UIBitmapFont> ().text = departure.TO_NAME;
			} else if (ts.name == "IMAGE-LOCKER") {
				switch (missionStatus) {
				
				case 0:
					ts.gameObject.SetActive (true);
					break;
				case 1:
					ts.gameObject.SetActive (false);
					break;
				case 2:
					ts.gameObject.SetActive (false);
					break;
				}
			} else if (ts.name == "FLIGHT_STATUS") {
				switch (missionStatus) {
				
				case 0:
					ts.gameObject.SetActive (false);
					break;
				case 1:
					ts.gameObject.SetActive (true);
					ts.GetComponent <UIBitmapFont> ().text = "ON-TIME";
					break;
				case 2:
					ts.gameObject.SetActive (true);
					ts.GetComponent <UIBitmapFont> ().text = "LANDED";
					break;
				}
			} else if (ts.name == "FLIGHT_TIME") {
				switch (missionStatus) {

				case 0:
					ts.gameObject.SetActive (false);
					break;
				case 1:
					ts.gameObject.SetActive (true);
					ts.GetComponent <UIBitmapFont> ().text = departure.TIME;
					break;
				case 2:
					ts.gameObject.SetActive (true);
					ts.GetComponent <UIBitmapFont> ().text = departure.TIME;
					break;
				}
			}
		}

		// Auto-selects an open flight whose predecessor has landed, treating flight 1 as having
		// one; when several qualify, the last one added stays selected because each selection
		// clears the others.
		int prevMissionStatus = PlayerPrefs.GetInt ("MISSION_STATUS_" + departure.BUNDLE + "_" + (departure.FLIGHT - 1));
        
        if (departure.FLIGHT == 1) {
            
            prevMissionStatus = 2;
        }
        if (missionStatus == 1) {
          
            if(prevMissionStatus == 2) {
            MissionSelected(button, true);
            PlayerPrefs.Save();
          }
        }
	}
	
	public void MissionSelected (GameObject button)
	{
		MissionSelected (button, false);
		PlayerPrefs.Save ();
	}
	
	/// <summary>
	/// Clears every highlight, then looks for the departure whose ROUTE matches the button name for
	/// the last selected aircraft; if none matches, nothing is highlighted.
	/// </summary>
	public void MissionSelected (GameObject button, bool snap)
	{
		string lastAirplaneSelected = PlayerPrefs.GetString ("MENU_ITEM_BUTTON_LAST_SELECTED");
		for (int c = scrollContent.childCount - 1; c > -1; c--) {
			foreach (Transform ts in scrollContent.GetChild (c).transform) {
				if (ts.name == "MISSION_PREFAB_SELECTED") {
					ts.gameObject.SetActive (false);
				}
			}
		}
		foreach (Departures d in departures) {
			if (d.ROUTE == button.name && d.BUNDLE == lastAirplaneSelected) {
				foreach (Transform ts in button.transform) {
					if (ts.name == "MISSION_PREFAB_SELECTED") {
						ts.gameObject.SetActive (true);
						if (snap)
							SnapTo (ts.parent.GetComponent<RectTransform> ());
						Transform ego = null;
						Transform destino = null;
					
						// Airports are matched by transform name against the ICAO codes, and an
						// unmatched one stays null when passed to UpdateRoute.
						foreach (Transform earthAirport in earthAirports) {
							if (earthAirport.name == d.FROM_ICAO)
								ego = earthAirport;
							else if (earthAirport.name == d.TO_ICAO)
								destino = earthAirport;
						}

						drawRoute.UpdateRoute (ego, destino, true);
					
						// The chosen mission is stored in PlayerPrefs, which the one-argument
						// overload or AddDepartureButton then saves.
						PlayerPrefs.SetInt ("MENU_MISSION_SELECTED_NUMBER", d.FLIGHT);
						PlayerPrefs.SetString ("MENU_MISSION_SELECTED_FROM", d.FROM);
						PlayerPrefs.SetString ("MENU_MISSION_SELECTED_TO", d.TO);
						PlayerPrefs.SetString ("MENU_MISSION_SELECTED_AIRPLANE", PlayerPrefs.GetString ("MENU_ITEM_BUTTON_LAST_SELECTED"));
						int mStatus = PlayerPrefs.GetInt ("MISSION_STATUS_" + d.BUNDLE + "_" + d.FLIGHT);
						// A locked flight hides the fly button and starts the unlock purchase.
						if (mStatus == 0) {
	                        flyButton.SetActive(false);
							TGTools.Billing.StartItemPurchase ("unlockdepartures");						
						}
	                    else
	                        {
	                            flyButton.SetActive(true);
	                        }
					
						return;
					}
				}
			}
		}
	}
}
