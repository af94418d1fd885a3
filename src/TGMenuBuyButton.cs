using UnityEngine;
using UnityEngine.UI;

#if UNITY_EDITOR
using UnityEditor;
#endif

public class TGMenuBuyButton : MonoBehaviour
{
	[Header ("Optional Texts or UIBitmapFonts")]
	public GameObject InAppPrice;

	[Header ("Optional Owned Background Image")]
	public Sprite ownedBackgroundImage;

    Text text_InAppPrice;
    UIBitmapFont uibmp_InAppPrice;
    string lastInappSelected = null;
    bool alreadyPurchased = false;
    Image backgroundImage;
    Sprite oldBackgroundImage;

    [Header ("Optional Texts Strings")]
	public string playString = "Play";
	public string buyPrefixString = "Buy";
	public string buySufixString = "now!";

    public static event System.Action<string> onPlayPressed;

	void Start ()
	{
        UpdateComponentLinks();
    }

    void UpdateComponentLinks()
    {
        if (InAppPrice)
        {
            text_InAppPrice = InAppPrice.GetComponent<Text>();
            uibmp_InAppPrice = InAppPrice.GetComponent<UIBitmapFont>();
        }
        backgroundImage = GetComponent<Image>();
        if (backgroundImage != null)
            oldBackgroundImage = backgroundImage.sprite;
    }

	public void InAppPurchased (string bundle)
	{
		if (bundle == lastInappSelected)
		{
			SetInApp(bundle);
		}
	}

	public void OnEnable ()
	{
		if (TGTools.Billing != null)
		{
			TGTools.Billing.onPurchasedInApp+=InAppPurchased;
		}
	}

	public void OnDisable ()
	{
		if (TGTools.Billing != null)
		{
			TGTools.Billing.onPurchasedInApp-=InAppPurchased;
		}
	}

    public void SetInApp(string bundle)
    {
        if (text_InAppPrice == null && uibmp_InAppPrice == null)
            UpdateComponentLinks();

        foreach (var i in TGInApps.INAPPS)
        {
            if (i.bundle == bundle)
            {
                lastInappSelected = bundle;
                this.alreadyPurchased = i.purchased;

                if (i.purchased)
                {
                    if (text_InAppPrice != null) text_InAppPrice.text = playString;
                    else if (uibmp_InAppPrice != null) uibmp_InAppPrice.text = playString;
                    if (ownedBackgroundImage != null && backgroundImage != null)
                        backgroundImage.sprite = ownedBackgroundImage;
                }
                else
                {
                    string s = buyPrefixString.Trim() + " " + i.priceText + " " + buySufixString.Trim();
                    if (text_InAppPrice != null) text_InAppPrice.text = s;
                    else if (uibmp_InAppPrice != null) uibmp_InAppPrice.text = s;
                    if (ownedBackgroundImage != null && backgroundImage != null)
                        backgroundImage.sprite = oldBackgroundImage;
                }
                return;
            }
        }
    }

	public void OnButtonPressed ()
	{
		if (lastInappSelected != null)
		{
			if (alreadyPurchased)
            {
                if (onPlayPressed != null) onPlayPressed(lastInappSelected);
            }
            else
            {
                TGTools.Billing.StartItemPurchase(lastInappSelected);
            }
		}
	}
}
