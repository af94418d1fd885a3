/*
 * A runway smoke trail that detaches from its parent after two seconds, or sooner once it rises
 * more than one unit, and destroys itself three seconds after that. Its width and volume come from
 * the current aircraft: jets get width 1, other types 0.25.
 */
using UnityEngine;

public class RoadSmokeManager : MonoBehaviour
{
    public AudioSource audioSource;
    float myY;
    void Start()
    {
        Invoke("descolar", timeToDescolar);
        myY = this.transform.position.y;
        trailRender = GetComponent<TrailRenderer>();
        trailRender.startWidth = TGAircraft.aircraft.aircraftInfo.aircraftType == TGAircraftBuilder.AircraftPadrao.Jato ? 1 : 0.25f;

        float velocidade = TGAircraft.aircraft.magnitudeRigidbody;
        audioSource.volume = velocidade >= 1 ? 1 : velocidade;
        // The integer range 0 to 3 gives a pitch of 0.8, 0.9, 1.0 or 1.1.
        audioSource.pitch = 0.8f + (Random.Range(0, 4) / 10f);
    }

    private TrailRenderer trailRender;
    private float timeToDescolar = 2;
    float timeToDestroy = 3;

    void Update()
    {
        if (this.transform.position.y > myY + 1)
        {
            CancelInvoke("descolar");
            descolar();
        }
    }

    void descolar()
    {
        this.gameObject.transform.parent = null;
        Invoke("destruir", timeToDestroy);
    }

    void destruir()
    {
        Destroy(this.gameObject);
    }
}
