using UnityEngine;

/// <summary>
/// The flight model, run on the aircraft's Rigidbody each physics step. Thrust along the nose from
/// the eased throttle and the engines' forcePower (backwards in reverse, on the ground); drag that
/// tops clean level flight out at maxIAS, more with flaps, spoilers and gear out; lift along the
/// wings' up, growing with the square of the speed over the take-off speed (a third of maxIAS) and
/// with the angle of attack, more with flaps, less with spoilers, against gravity. The inputs pitch,
/// roll and yaw the aircraft with an authority growing with speed, and a bank turns the heading.
/// Wind and turbulence come from the facade. On its wheels it steers with the rudder, brakes at
/// idle, keeps its wings level and lifts its nose only past rotation speed. Parts of the body that
/// scrape the ground spark (TGDestroyAircraft). The autopilot turns the aircraft by itself.
/// </summary>
public class AirplaneController : MonoBehaviour {

	public float inputAileron;
	public float inputElevator;
	public float inputRudder;
	public float hudElevatorTrim;
	public float hudRudderAxisTrim;
	public bool spoilersON;

	TGAircraft aircraft;
	Vector3[][] partVertices;

	const float gravity = 9.81f;
	const float takeOffShare = 0.33f;
	const float stallAngle = 16;

	// Degrees a second at full input.
	const float pitchRate = 25;
	const float rollRate = 70;
	const float yawRate = 10;
	const float steerRate = 25;

	void Awake () {
		aircraft = GetComponent<TGAircraft>();
	}

	public void setSpoilerOn(bool on) {
		spoilersON = on && aircraft.aircraftInfo.haveSpoiler;
	}

	void FixedUpdate () {
		Rigidbody body = aircraft.myBody;

		// The hangar's copy (TGAircraft off, body kinematic or removed) does not fly.
		if (!aircraft.enabled || body == null || body.isKinematic) return;

		float dt = Time.fixedDeltaTime;
		Transform t = transform;
		Vector3 forward = t.forward;
		Vector3 up = t.up;
		Vector3 right = t.right;

		float mass = body.mass;
		float weight = mass * gravity;
		float maxSpeed = aircraft.maxIAS / 3.6f;
		float takeOffSpeed = maxSpeed * takeOffShare;
		bool grounded = aircraft.wheelsManager != null && aircraft.wheelsManager.isGrounded();
		bool manual = aircraft.autoPilot == null || !aircraft.autoPilot.autoPilotOn;

		// Speed through the air; the wind blows from windDirection (degrees) at windSpeed (kts).
		float windAngle = TGAircraftFacade.windDirection * Mathf.Deg2Rad;
		Vector3 air = body.velocity + new Vector3(Mathf.Sin(windAngle), 0, Mathf.Cos(windAngle)) * (TGAircraftFacade.windSpeed * 0.514f);
		float speed = air.magnitude;
		float u = Vector3.Dot(air, forward);

		// Thrust; the reversers push back only on the ground.
		float forcePower = aircraft.engineManager != null ? aircraft.engineManager.forcePower : 0;
		float power = aircraft.ThrottleInput;
		if (power < 0 && !grounded) power = 0;
		body.AddForce(forward * (power * forcePower));

		float flaps = aircraft.flapManager != null ? aircraft.flapManager.flapRatio() : 0;
		bool gearDown = aircraft.gearManager == null || aircraft.gearManager.GEAR_STATE == GearManager.GEAR_DOWN;
		float drag = forcePower / (maxSpeed * maxSpeed) * (1 + flaps * 0.6f + (spoilersON ? 1 : 0) + (gearDown ? 0.1f : 0));
		body.AddForce(air * (-speed * drag));

		// Lift equals the weight at take-off speed with the wings level to the air.
		float alpha = Mathf.Atan2(-Vector3.Dot(air, up), Mathf.Max(u, 1)) * Mathf.Rad2Deg;
		float lift = 1 + flaps * 0.5f + Mathf.Clamp(alpha, -stallAngle, stallAngle) * 0.25f;
		if (Mathf.Abs(alpha) > stallAngle) lift *= 0.4f;
		if (spoilersON) lift *= 0.5f;
		float q = u > 0 ? (u / takeOffSpeed) * (u / takeOffSpeed) : 0;
		body.AddForce(up * Mathf.Clamp(weight * q * lift, -3 * weight, 4 * weight));

		Vector3 euler = t.eulerAngles;
		float pitch = euler.x > 180 ? euler.x - 360 : euler.x;
		float roll = euler.z > 180 ? euler.z - 360 : euler.z;

		if (grounded) {
			Vector3 velocity = body.velocity;
			float rolling = Vector3.Dot(velocity, forward);

			// The tyres hold the track; rolling resistance, or the brakes at idle and in reverse.
			body.AddForce(right * (-Vector3.Dot(velocity, right) * mass * 0.5f / dt));
			float brake = (TGAircraftFacade.throttle <= 0 || TGAircraftFacade.tiresBrake) ? 3 : 0.2f;
			brake = Mathf.Min(brake, Mathf.Abs(rolling) / dt) * mass;
			body.AddForce(forward * (rolling > 0 ? -brake : brake));

			float level = 10 * dt;
			roll = Mathf.Abs(roll) <= level ? 0 : roll - (roll > 0 ? level : -level);
			if (manual && inputElevator > 0 && u > takeOffSpeed * 0.8f) {
				pitch = Mathf.Max(Mathf.Min(pitch, 0) - inputElevator * pitchRate * dt, -10);
			} else {
				pitch = Mathf.Abs(pitch) <= level ? 0 : pitch - (pitch > 0 ? level : -level);
			}
			float steer = manual ? inputRudder * steerRate * Mathf.Clamp(Mathf.Abs(rolling) / 10, 0, 1) * dt : 0;
			t.eulerAngles = new Vector3(pitch, euler.y + steer, roll);
		} else {
			// Fin and fuselage bring the flight path round after the nose.
			body.AddForce(right * (-Vector3.Dot(air, right) * mass * 2));

			// Turbulence, 0 (none) to 4 (extreme): gusts shake the aircraft.
			float turbulence = TGAircraftFacade.turbulence;
			body.AddForce((up * Random.Range(-1f, 1f) + right * Random.Range(-0.5f, 0.5f)) * (turbulence * weight * 0.15f));

			if (manual) {
				float authority = Mathf.Clamp(u / takeOffSpeed, 0, 1);
				float pitchStep = -inputElevator * pitchRate * authority * dt;
				// Stalled, the nose drops.
				if (alpha > stallAngle) pitchStep += 15 * dt;
				t.Rotate(pitchStep, inputRudder * yawRate * authority * dt, -inputAileron * rollRate * authority * dt);

				// A bank turns the heading as fast as the tilted lift turns the path: g tan(bank) / speed,
				// fading out with the lift at low speed.
				float bank = Mathf.Clamp(-roll, -60, 60) * Mathf.Deg2Rad;
				float turn = gravity * Mathf.Tan(bank) / Mathf.Max(u, takeOffSpeed * 0.5f) * Mathf.Rad2Deg;
				t.RotateAround(t.position, Vector3.up, Mathf.Clamp(turn, -30, 30) * authority * dt);
			}
		}

		scrapeParts();
	}

	/// <summary>
	/// Each body part (TGDestroyAircraft.colliders) whose lowest point touches the ground under the
	/// aircraft while it moves makes sparks there; enough of them destroy the aircraft.
	/// </summary>
	void scrapeParts () {
		TGDestroyAircraft destroy = aircraft.destroyAircraft;
		if (destroy == null || destroy.colliders == null || aircraft.magnitudeRigidbody < 1) return;

		if (partVertices == null) {
			partVertices = new Vector3[destroy.colliders.Length][];
			for (int i = 0; i < partVertices.Length; i++) {
				MeshFilter filter = destroy.colliders[i].GetComponent<MeshFilter>();
				partVertices[i] = (filter != null && filter.sharedMesh != null) ? filter.sharedMesh.vertices : new Vector3[] {Vector3.zero};
			}
		}

		float ground = ShadowManager.altitudeShadow + 0.1f;

		for (int i = 0; i < partVertices.Length; i++) {
			Transform part = destroy.colliders[i];
			Vector3 lowest = part.TransformPoint(partVertices[i][0]);

			for (int j = 1; j < partVertices[i].Length; j++) {
				Vector3 point = part.TransformPoint(partVertices[i][j]);
				if (point.y < lowest.y) lowest = point;
			}

			if (lowest.y <= ground) {
				destroy.updateSparkePosition(i, lowest, true);
			}
		}
	}
}
