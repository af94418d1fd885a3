// Stand-in for the Time of Day sky renderer (no rendering here): the live sky, its date and hour, its quality settings.
using UnityEngine;

public class TOD_Sky : MonoBehaviour
{
	private static TOD_Sky instance;

	public static TOD_Sky Instance
	{
		get
		{
			if (instance == null) instance = FindObjectOfType<TOD_Sky>();
			return instance;
		}
	}

	public TOD_CycleParameters Cycle = new TOD_CycleParameters();
	public TOD_CloudQualityType CloudQuality = TOD_CloudQualityType.High;
	public TOD_MeshQualityType MeshQuality = TOD_MeshQualityType.Low;
	public TOD_SkyQualityType SkyQuality = TOD_SkyQualityType.PerVertex;
	public TOD_StarQualityType StarQuality = TOD_StarQualityType.Low;

	void OnEnable()
	{
		instance = this;
	}

	void OnDisable()
	{
		if (instance == this) instance = null;
	}
}
