/*
 * Fills the aircraft detail panel from a selected in-app purchase. The title and custom-data
 * strings go into bitmap-font labels, with each <br/> turned into the platform newline, and one
 * engine image is shown for the item's engine type.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuDescription : MonoBehaviour
{

    /// <summary>
    /// Declaration order maps engineTypeImage values 0 to 4 to the five images; reordering changes
    /// which image each stored value shows.
    /// </summary>
    public enum EngineType
    {
        ATR, AIRBUS, BOEING, CESSNA, HELI3
    }

    public UIBitmapFont aircraftName;
    public UIBitmapFont weightEmpty;
    public UIBitmapFont weightMaximum;
    public UIBitmapFont speedCrusing;
    public UIBitmapFont speedMaximum;
    public UIBitmapFont engineInfo;

    public Image engineATR;
    public Image engineAIRBUS;
    public Image engineBOEING;
    public Image engineCESSNA;
    public Image engineHELI3;

    public void selectAircraft(TGInAppPurchase aircraftSelected)
    {

        // All images are hidden first so the previous selection's image does not stay visible.
        engineATR.enabled = false;
        engineAIRBUS.enabled = false;
        engineBOEING.enabled = false;
        engineCESSNA.enabled = false;
        engineHELI3.enabled = false;

        aircraftName.text = aircraftSelected.title;
        weightEmpty.text = aircraftSelected.customData.emptyWeight.Replace("<br/>", "" + System.Environment.NewLine);
        weightMaximum.text = aircraftSelected.customData.maximumWeight.Replace("<br/>", "" + System.Environment.NewLine);
        speedCrusing.text = aircraftSelected.customData.crusinSpeed.Replace("<br/>", "" + System.Environment.NewLine);
        speedMaximum.text = aircraftSelected.customData.maximuSpeed.Replace("<br/>", "" + System.Environment.NewLine);
        engineInfo.text = aircraftSelected.customData.engineInfos.Replace("<br/>", "" + System.Environment.NewLine);

        // The integer is cast without a range check; a value outside 0-4 matches no case and
        // leaves every engine image hidden.
        switch ((MenuDescription.EngineType)aircraftSelected.customData.engineTypeImage)
        {
            case MenuDescription.EngineType.ATR: engineATR.enabled = true; break;
            case MenuDescription.EngineType.AIRBUS: engineAIRBUS.enabled = true; break;
            case MenuDescription.EngineType.BOEING: engineBOEING.enabled = true; break;
            case MenuDescription.EngineType.CESSNA: engineCESSNA.enabled = true; break;
            case MenuDescription.EngineType.HELI3: engineHELI3.enabled = true; break;

        }

    }

}
