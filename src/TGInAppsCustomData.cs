/// <summary>
/// Aircraft data of a TGInApps entry, shown by the menu (MenuDescription, MenuHudManager).
/// </summary>
public class TGInAppsCustomData
{
	public bool isAircraft;
	public int posicao;
	public int engineTypeImage;
	public string emptyWeight = string.Empty;
	public string maximumWeight = string.Empty;
	public string crusinSpeed = string.Empty;
	public string maximuSpeed = string.Empty;
	public string engineInfos = string.Empty;
	public bool selectedOnGameStart;
}
