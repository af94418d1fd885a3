/// <summary>
/// The kinds of aircraft; TGAircraftFacade casts this to its own enum by value.
/// </summary>
public class TGAircraftBuilder {

	public enum AircraftPadrao {Cessna, Fighter, Jato, WW2, Helicopter};
}
