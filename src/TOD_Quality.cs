/*
 * Picks the shared sky's cloud quality from Unity's current quality level at start, and sets mesh,
 * sky and star quality to the same values at every level.
 */
using UnityEngine;

public class TOD_Quality : MonoBehaviour
{
    private void Start()
    {
        // The level is an index: 5 or more gives High, 4 gives Medium, and 3 or below gives Low.
        if (QualitySettings.GetQualityLevel() > 4)
        {
            TOD_Sky.Instance.CloudQuality = TOD_CloudQualityType.High;
        }
        else if (QualitySettings.GetQualityLevel() > 3)
        {
            TOD_Sky.Instance.CloudQuality = TOD_CloudQualityType.Medium;
        }
        else
        {
            TOD_Sky.Instance.CloudQuality = TOD_CloudQualityType.Low;
        }

        TOD_Sky.Instance.MeshQuality = TOD_MeshQualityType.Low;
        TOD_Sky.Instance.SkyQuality = TOD_SkyQualityType.PerVertex;
        TOD_Sky.Instance.StarQuality = TOD_StarQualityType.Low;
    }
}
