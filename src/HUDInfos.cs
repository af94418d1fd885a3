/*
 * Drives the flight readouts and the on-screen yoke: the yoke follows control inputs every frame,
 * while the text refreshes every 0.1 s once the aircraft is in the scene.
 */
using UnityEngine;

public class HUDInfos : TGAircraftDependency
{
	public UIBitmapFont	airspeed;
	public UIBitmapFont	altitudeAGL;
	public UIBitmapFont	heading;
	public UIBitmapFont	eteToDest;
	public UIBitmapFont	distToDest;
	public UIBitmapFont	bearingToNe;
	public UIBitmapFont simulationRateInfo;

	public RectTransform	yoke;

	private Vector3	desloc;
	private Vector3 firstScale;

	public override void	aircraftOnScene()
	{
		// The starting scale is the base that elevator input is added to in Update.
		firstScale = yoke.localScale;

		InvokeRepeating ("updateInfos", 0.1f, 0.1f);
	}

	private void	Update()
	{
		// Aileron input rotates the yoke about z by 50 degrees per unit, e.g. 1 gives -50.
		// Elevator grows or shrinks all three scale axes by 0.1 per unit. Rudder turns the yoke
		// about y by 30 degrees per unit.
		desloc = yoke.localEulerAngles;
		desloc.z = -TGAircraftFacade.getAileronInput() * 50;
		yoke.localEulerAngles = desloc;

		float altura = 0.1f;

		desloc = yoke.localScale;
		desloc.x = firstScale.x + TGAircraftFacade.getElevatorInput() * altura;
		desloc.y = firstScale.y + TGAircraftFacade.getElevatorInput() * altura;
		desloc.z = firstScale.z + TGAircraftFacade.getElevatorInput() * altura;
		yoke.localScale = desloc;

		desloc = yoke.localEulerAngles;
		desloc.y = TGAircraftFacade.getRudderInput() * 30;
		yoke.localEulerAngles = desloc;
	}

	private void updateInfos() 
	{

		int roundedHeading = (int)TGAircraftFacade.aircraftTransform.eulerAngles.y;

		airspeed.text = (int) (TGAircraftFacade.IAS * 0.53f) +" kts";
		altitudeAGL.text = (int) TGAircraftFacade.altimeterAltitude +" ft";
		heading.text = roundedHeading + "'";

		// Headings above 180 show as a negative offset from 360, e.g. 270 gives -90'.
		string speal = roundedHeading > 180 ? "-" : string.Empty;
		bearingToNe.text = speal +(roundedHeading > 180 ? 360 - roundedHeading : roundedHeading)+"'";

		distToDest.text = TGAircraftFacade.getDistanceToAirport () +" km";
		eteToDest.text = TGAircraftFacade.getETA ();

		if (Time.timeScale > 1f) {
			simulationRateInfo.text = "Simulation Rate "+ Time.timeScale +"x";
		} else {
			simulationRateInfo.text = string.Empty;
		}
	}
}
