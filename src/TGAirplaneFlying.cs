/*
 * setupBots must run before the bots can move. It gathers the models, using this object's children
 * when none are assigned, and creates one new Airplane record per model, matched to it by index.
 * When airports are given, it also picks each bot's flight number, first leg and starting point
 * along that leg. Update then moves each active bot in a straight line toward the point altitude
 * above its destination, at speed units a second. It turns the bot to face that point horizontally
 * and rewrites its HUD label only when the text has changed.
 */
using System;
using UnityEngine;

/// <summary>
/// AI traffic: each bot flies from airport to airport at cruise height, its HUD label showing its
/// flight and route.
/// </summary>
public class TGAirplaneFlying : MonoBehaviour {

	[Serializable]
	public class Airplane {
		public UIBitmapFont infoOnHud;
		public bool isActive = true;
		[HideInInspector] public string flight;
		[HideInInspector] public int from;
		[HideInInspector] public int to;
	}

	public Airplane[] lstAirplanes;

	// The bots' models; when empty, this object's children.
	public Transform[] lstAirplanesTransforms;

	public float speed = 120f;
	public float altitude = 900f;

	private Transform[] airports;

	public void setupBots (Transform[] airportsList) {

		airports = airportsList;

		if (lstAirplanesTransforms == null || lstAirplanesTransforms.Length == 0) {

			lstAirplanesTransforms = new Transform[transform.childCount];

			for (int i = 0; i < lstAirplanesTransforms.Length; i++) {
				lstAirplanesTransforms [i] = transform.GetChild (i);
			}
		}

		lstAirplanes = new Airplane[lstAirplanesTransforms.Length];

		for (int i = 0; i < lstAirplanes.Length; i++) {

			lstAirplanes [i] = new Airplane ();
		}

		if (airports == null || airports.Length == 0) {
			return;
		}

		for (int i = 0; i < lstAirplanes.Length; i++) {

			Airplane bot = lstAirplanes [i];
			// The integer Range excludes its upper bound, so the number runs from 100 to 999 and
			// always has three digits; two bots may draw the same one.
			bot.flight = "TG" + UnityEngine.Random.Range (100, 1000);
			bot.from = UnityEngine.Random.Range (0, airports.Length);
			bot.to = nextAirport (bot.from);

			// Each bot starts somewhere along its first leg, so the traffic is spread out.
			lstAirplanesTransforms [i].position = Vector3.Lerp (cruisePoint (bot.from), cruisePoint (bot.to), UnityEngine.Random.value);
			lstAirplanesTransforms [i].rotation = heading (bot, lstAirplanesTransforms [i].position);
		}
	}

	void Update () {

		if (airports == null || airports.Length < 2) {
			return;
		}

		for (int i = 0; i < lstAirplanes.Length; i++) {

			Airplane bot = lstAirplanes [i];
			Transform model = lstAirplanesTransforms [i];

			if (model.gameObject.activeSelf != bot.isActive) {
				model.gameObject.SetActive (bot.isActive);
			}

			if (!bot.isActive) {
				continue;
			}

			Vector3 target = cruisePoint (bot.to);
			float step = speed * Time.deltaTime;

			// Within one frame's step of the target, the bot snaps onto it instead of moving past,
			// then starts a new leg from that airport.
			if (Vector3.Distance (model.position, target) <= step) {

				// Arrived: the next leg starts from here.
				model.position = target;
				bot.from = bot.to;
				bot.to = nextAirport (bot.from);

			} else {

				model.position = Vector3.MoveTowards (model.position, target, step);
			}

			// The heading is worked out after any leg change, so a bot that has just arrived faces
			// its next destination in the same frame.
			model.rotation = heading (bot, model.position);

			if (bot.infoOnHud != null) {

				string info = bot.flight + Environment.NewLine + icao (bot.from) + "-" + icao (bot.to);

				if (bot.infoOnHud.text != info) {
					bot.infoOnHud.text = info;
				}
			}
		}
	}

	private int nextAirport (int from) {

		if (airports.Length < 2) {
			return from;
		}

		// This draws from one fewer value than there are airports and shifts any draw at or above
		// from up by one, so each airport except from is equally likely. With 4 airports and from
		// = 1, the draws 0, 1 and 2 become 0, 2 and 3.
		int to = UnityEngine.Random.Range (0, airports.Length - 1);

		return to >= from ? to + 1 : to;
	}

	private Vector3 cruisePoint (int airport) {

		return airports [airport].position + Vector3.up * altitude;
	}

	private Quaternion heading (Airplane bot, Vector3 position) {

		Vector3 direction = cruisePoint (bot.to) - position;
		direction.y = 0;

		// A bot directly above or below its target has a zero horizontal direction, which
		// LookRotation cannot use, so it gets the identity rotation instead.
		return direction.sqrMagnitude > 0 ? Quaternion.LookRotation (direction) : Quaternion.identity;
	}

	// "OMDB" of an airport named "OMDB" or of a threshold named "Runway_OMDB_30L_Threshold".
	private string icao (int airport) {

		string airportName = airports [airport].name;

		return airportName.IndexOf ('_') >= 0 ? airportName.Split ('_') [1] : airportName;
	}
}
