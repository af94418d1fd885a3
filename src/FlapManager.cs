using UnityEngine;

/// <summary>
/// The flap settings (degrees) and the one selected; the flaps travel to it at 10 degrees a second,
/// and the flight model reads how far out they are.
/// </summary>
public class FlapManager : MonoBehaviour {

	public float[] flaps = new float[] {0, 10, 20, 30};

	int flapIndex;
	float flapAngle;

	public void setFlap(int index) {
		flapIndex = (int) TGStaticsAndTools.clamp(index, 0, flaps.Length - 1);
	}

	public void nextFlap() {
		setFlap(flapIndex + 1);
	}

	public void previousFlap() {
		setFlap(flapIndex - 1);
	}

	/// <summary>
	/// 0 with the flaps in, 1 at the last setting.
	/// </summary>
	public float flapRatio() {
		float max = flaps[flaps.Length - 1];
		return max > 0 ? flapAngle / max : 0;
	}

	void Update () {
		float step = 10 * Time.deltaTime;
		float target = flaps[flapIndex];

		flapAngle = Mathf.Abs(target - flapAngle) <= step ? target : flapAngle + (target > flapAngle ? step : -step);
	}
}
