/// <summary>
/// Declares an empty class with no members, so its instances carry no state or behavior.
/// </summary>
public class Comparador {

}
