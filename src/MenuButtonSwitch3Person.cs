/*
 * Toggles the menu between its normal and third-person views through MenuHudManager; which of the
 * two images is enabled records the current mode.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

public class MenuButtonSwitch3Person : MonoBehaviour
{

    public Image imgEnter;
    public Image imgExit;

    // Use this for initialization
    public void OnEnable()
    {
        TGMenuBuyButton.onPlayPressed += OnPlayPressed;
    }

    public void OnDisable()
    {
        TGMenuBuyButton.onPlayPressed -= OnPlayPressed;
    }

    public void OnPlayPressed(string bundle)
    {
        // A visible exit image means third-person is on, so pressing play toggles it back first.
        if (imgExit.enabled) { onClick(); }
    }

    public void onClick()
    {
        hudManager.scroll.CloseContent();

        hudManager.button3PersonClick();

        imgEnter.enabled = !imgEnter.enabled;
        imgExit.enabled = !imgExit.enabled;
    }

    public MenuHudManager hudManager;

}
