/*
 * Shows spark effects where the aircraft scrapes, counts those contacts, and after more than 200
 * of them declares the aircraft destroyed. updateSparkePosition is the entry point. It lazily
 * builds a pool of five sparks scaled to aircraft size and starts two repeating checks: one hides
 * sparks that have not been refreshed, and one tests the contact count. Destruction plays a
 * looping explosion sound, places a flame at a random turbine, fails the mission and switches to
 * the cinematic camera. After that it spawns an explosion every 2 seconds at a random vertex of a
 * random collider mesh.
 */
using UnityEngine;

public class TGDestroyAircraft : MonoBehaviour {
	public GameObject explosionPrefab;
	public GameObject flamePrefab;
	public GameObject sparclePrefab;
	public Material aircraftMaterial;

	/// <summary>
	/// These arrays run in parallel, indexed by spark slot, and each has length qtde once
	/// createSparke has run.
	/// </summary>
	Transform[] sparkeTransform;
	TGSparkle[] sparcles;
	bool[] isShowned;
	/// <summary>
	/// Counts visibility ticks since a slot was last refreshed; updateSparkePosition resets it to
	/// 0.
	/// </summary>
	int[] ctdSparke;

	int ctdDestroy = 0;
	public bool isAirplaneDead;

	/// <summary>
	/// Size of the spark pool; indices at or above it are ignored.
	/// </summary>
	int qtde = 5;

	public Transform[] colliders;
	MeshFilter[] meshFilters;
	GameObject flame;

	void Start () 
	{
		// Caches MeshFilters in step with colliders; createExplosions skips entries that are null.
		meshFilters = new MeshFilter[colliders.Length];

		for (int i = 0; i < colliders.Length; i++) 
		{
			meshFilters[i] = colliders[i].GetComponent<MeshFilter>();
		}
	}

	void updateSparkeVisibility()
	{
		for (int i = 0; i < sparkeTransform.Length; i++) 
		{
			// Runs every 0.1 s and resets only on refresh. A count goes 0, 1, 2, and a slot is
			// hidden on the third tick without a refresh, about 0.3 s.
			if(ctdSparke[i] > 1)
			{
				showSparke(i, false);
			}
			ctdSparke[i]++;
		}
	}

	public void createSparke()
	{
		// The null check means the pool is built only once; both public methods call this first,
		// so the arrays exist before any index is used.
		if(sparkeTransform == null)
		{
			sparkeTransform = new Transform[qtde];
			sparcles = new TGSparkle[qtde];
			isShowned = new bool[qtde];
			ctdSparke = new int[qtde];

			// Effects scale by size / 74, clamped to 0.1..1; size 37 gives 0.5, and any size below
			// 20 uses a flat 0.01.
			float spark_const = (TGAircraft.aircraft.aircraftInfo.aircraftSize/74);
			float spark_const2 = TGStaticsAndTools.clamp(spark_const, 0.1f, 1);
			spark_const2 = (TGAircraft.aircraft.aircraftInfo.aircraftSize < 20)?0.01f:spark_const2;

			for (int i = 0; i < qtde; i++) 
			{
				GameObject sparkle = GameObject.Instantiate(sparclePrefab);
				sparkeTransform[i] = sparkle.transform;
				sparcles[i] = sparkle.GetComponent<TGSparkle>();
				TGStatics.SetEmissionSpeed(sparcles[i].sparklePoint, sparcles[i].sparklePoint.main.startSpeed.constant * spark_const2);
				TGStatics.SetMaxParticles(sparcles[i].sparklePoint, (int)(sparcles[i].sparklePoint.main.maxParticles * spark_const2));

				TGStatics.SetEmissionSpeed(sparcles[i].sparkleTail, sparcles[i].sparkleTail.main.startSpeed.constant * spark_const2);
				TGStatics.SetEmissionSize(sparcles[i].sparkleTail, sparcles[i].sparkleTail.main.startSize.constant * spark_const2);

				isShowned[i] = false;
				ctdSparke[i] = 0;
			}

			// These timers start only when the pool is created, that is, on the first spark
			// request.
			InvokeRepeating("updateSparkeVisibility", 0.1f, 0.1f);
			InvokeRepeating("checkAircraftDestroyed", 1, 1);
		}
	}

	void checkAircraftDestroyed()
	{
		// ctdDestroy rises once per accepted updateSparkePosition call; setting isAirplaneDead
		// makes this block run only once.
		if(ctdDestroy > 200 && !isAirplaneDead)
		{
			isAirplaneDead = true;
			AudioSource source = TGAircraft.aircraft.aircraftCreator.soundExplosion.GetComponent<AudioSource>();

			source.loop = true;
			source.volume = 1;
			source.Play();

			//add fogo
			flame = TGStaticsAndTools.InstantiateAtZero(flamePrefab, transform);
			// Random.Range with ints excludes the upper bound, so any turbine may be picked.
			flame.transform.position = TGAircraft.aircraft.aircraftCreator.lstTurbinesVetor[UnityEngine.Random.Range(0, TGAircraft.aircraft.aircraftCreator.lstTurbinesVetor.Length)].transform.position;
			flame.transform.localEulerAngles = new Vector3(0, -180, 0);

			TGAircraftFacade.setMissionFailed();
			TGAircraft.aircraft.cameraManager.setMainCameraToCameraIndex((int) TGAircraftFacade.Cameras.cinematics);


			// Repeats every 2 seconds; nothing in this class cancels it.
			InvokeRepeating("createExplosions", 0.1f, 2);
		}
	}

	void createExplosions()
	{
		int id = Random.Range(0, colliders.Length);

		if(meshFilters[id] != null)
		{
			GameObject explosionInstance = TGStaticsAndTools.InstantiateAtZero(explosionPrefab, colliders[id]);

			// The vertex is in the mesh's local space, so the collider's transform converts it to
			// a world position.
			explosionInstance.transform.position = colliders[id].TransformPoint
				(
					meshFilters[id].sharedMesh.vertices[Random.Range(0, meshFilters[id].sharedMesh.vertices.Length)]
				);
		}
	}

	public void updateSparkePosition(int indice, Vector3 position, bool show)
	{
		createSparke();

		// Returning here, before ctdDestroy is incremented, keeps out-of-range slots from counting
		// toward destruction.
		if(indice >= qtde)return;

		if(isAirplaneDead)
		{
			showSparke(indice, false);
			return;
		}
		if(!isShowned[indice])
		{
			showSparke(indice, show);
		}
		// Resetting the counter keeps updateSparkeVisibility from hiding a spark that is still
		// being reported.
		ctdSparke[indice] = 0;
		
		sparkeTransform[indice].position = position;
		sparkeTransform[indice].eulerAngles = new Vector3(
			0,
			TGAircraft.aircraftTransform.eulerAngles.y,
			0);

		// Places the collision quad on world y at the shadow altitude.
		sparcles[indice].colisionQuad.position = new Vector3(0, ShadowManager.altitudeShadow, 0);

		ctdDestroy ++;
	}

	public void showSparke(int indice, bool show)
	{
		createSparke();

		sparkeTransform[indice].gameObject.SetActive(show);

		if(show)
		{
			if(!sparcles[indice].audioSource.isPlaying)
			{
				sparcles[indice].audioSource.Play();
				// Integer Random.Range gives 0..99, so pitch falls in 0.6..1.59; it is chosen only
				// when playback starts.
				sparcles[indice].audioSource.pitch = 0.6f + (UnityEngine.Random.Range(0, 100)/100.0f);
			}
		}
		else
		{
			sparcles[indice].audioSource.Stop();
		}
	}
}
