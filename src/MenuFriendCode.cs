/*
 * Runs a friend-code panel: each player gets one code drawn at random from the semicolon-separated
 * codes list, and entering another valid code unlocks the selected in-app item. Menu selection and
 * purchase events store the selected bundle in button.name, which CheckText reads later.
 * TextEntered waits for four characters, locks the field and schedules CheckText. Used codes,
 * including the player's own, are kept in PlayerPrefs so each one unlocks only once.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuFriendCode : MonoBehaviour
{
    public GameObject button;

    public InputField input;

    public string codes;
    public GameObject imageOk;

    // Use this for initialization
    void Start()
    {
        // Placeholder bundle name that matches neither unlockable bundle until a menu item is
        // selected.
        button.name = "WAITING_BUNDLE";

        if (PlayerPrefs.HasKey("FRIENDS_GENERATED_RANDOM_CODE"))
        {
            yourCode.text = PlayerPrefs.GetString("FRIENDS_GENERATED_RANDOM_CODE");
        }
        else
        {
            // First run only: the drawn code is stored both as the player's own code and as the
            // first used code, so the player cannot redeem it.
            string[] generated = codes.Split(';');

            int randomPos = Random.Range(0, generated.Length);

            yourCode.text = generated[randomPos];

            PlayerPrefs.SetString("FRIENDS_GENERATED_RANDOM_CODE", generated[randomPos]);
            PlayerPrefs.SetString("FRIENDS_USED_CODES", generated[randomPos]);
            PlayerPrefs.Save();
        }

        TGMenuItemButton.onMenuItemSelected += MenuItemToSelect;
        TGTools.Billing.onPurchasedInApp += MenuItemToSelect;

        // Every typed character is upper-cased before it reaches the field.
        input.onValidateInput += delegate (string inputText, int charIndex, char addedChar)
        {
            return ChangeToUpperCase(addedChar);
        };
    }

    void OnDestroy()
    {
        TGMenuItemButton.onMenuItemSelected -= MenuItemToSelect;

        if (TGTools.Billing != null)
        {
            TGTools.Billing.onPurchasedInApp -= MenuItemToSelect;
        }
    }


    char ChangeToUpperCase(char charToValidate)
    {
        string str = charToValidate.ToString();
        return str.ToUpper()[0];
    }

    private void OnEnable()
    {
        imageOk.SetActive(false);
        imageError.SetActive(false);
        imageLoading.SetActive(false);
    }

    private void MenuItemToSelect(string bundle)
    {
        // Only two bundle ids can be unlocked by code, and only while they are not yet purchased.
        button.SetActive((bundle == "boing_757_300" || bundle == "embrar_170") && !TGTools.Billing.IsPurchased(bundle));

        // The bundle name is kept on the button object, and CheckText compares it to decide what
        // to unlock.
        button.name = bundle;
    }

    public void TextEntered(string text)
    {
        imageOk.SetActive(false);
        imageError.SetActive(false);
        imageLoading.SetActive(false);

        // Four characters trigger the check; CancelInvoke keeps only one check pending.
        if (input.text.Length == 4)
        {

            input.readOnly = true;

            imageLoading.SetActive(true);

            CancelInvoke("CheckText");
            Invoke("CheckText", 2f);
        }
    }

    public void CheckText()
    {
        imageOk.SetActive(false);
        imageError.SetActive(false);
        imageLoading.SetActive(false);

        string usedCodes = PlayerPrefs.GetString("FRIENDS_USED_CODES");

        // Uses substring search on the stored strings: the code passes if it appears in codes and
        // not yet in the used list.
        if (codes.Contains(input.text) && !usedCodes.Contains(input.text)
            && (button.name == "boing_757_300" || button.name == "embrar_170"))
        {
            TGTools.Billing.SetPurchasedInApp(TGInApps.getTGInAppPurchase(button.name));

            // Appending with a semicolon keeps the used list in the same format as codes.
            PlayerPrefs.SetString("FRIENDS_USED_CODES", usedCodes + ";" + input.text);
            PlayerPrefs.Save();

            imageOk.SetActive(true);
            imageError.SetActive(false);

            Invoke("HidePanelFriendCode", 1.0f);
        }
        else
        {
            // On failure the field is unlocked for another try; on success it stays read-only.
            input.readOnly = false;
            imageOk.SetActive(false);
            imageError.SetActive(true);
        }

    }

    void HidePanelFriendCode()
    {
        PanelFriendCode.gameObject.SetActive(false);
    }

    public GameObject imageError;
    public GameObject imageLoading;

    public Text yourCode;

    public GameObject PanelFriendCode;

    // Update is called once per frame
    float step = 0;
    void Update()
    {
        // Turns the loading image 45 degrees each time more than 0.15 s has built up.
        if (step > 0.15f)
        {
            imageLoading.transform.Rotate(0, 0, 45);

            step = 0;
        }
        step += Time.deltaTime;
    }

}
