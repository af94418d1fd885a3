using UnityEngine;
using UnityEngine.UI;

#if UNITY_EDITOR
using UnityEditor;
#endif

[System.Serializable]
public class TGMenuItemButton : MonoBehaviour
{
    [Header("Optional Menu Button")]
    public TGMenuBuyButton menuBuyButton;

    [Header ("Optional Texts or UIBitmapFonts")]
	public GameObject InAppTitle;
	public GameObject InAppDescription;
	public GameObject InAppPrice;
	public GameObject InAppOwnedText;
	public GameObject InAppNotOwnedText;

	[Header ("Optional Images")]
	public GameObject InAppOwnedImage;
	public GameObject InAppNotOwnedImage;
	public GameObject InAppSelectedImage;

	[Header ("Default Selection")]
	[SerializeField][HideInInspector] private bool _selected;
	[SerializeField][HideInInspector] public bool selected
	{
		get {
			return _selected;
		}
		set {
			SetSelected(value);
			_selected = value;
		}
	}

	private Text text_InAppTitleText;
	private Text text_InAppDescription;
	private Text text_InAppPrice;
	private Text text_InAppOwnedText;
	private Text text_InAppNotOwnedText;

	private UIBitmapFont uibmp_InAppTitleText;
	private UIBitmapFont uibmp_InAppDescription;
	private UIBitmapFont uibmp_InAppPrice;
	private UIBitmapFont uibmp_InAppOwnedText;
	private UIBitmapFont uibmp_InAppNotOwnedText;

    [Header("Optional Texts Strings")]
	public string OwnedString = "Owned";
	public string NotOwnedString = "Buy Now";

    public delegate void onSurpriseBoxBought(string bundle);
    public onSurpriseBoxBought OnSurpriseBoxBought;

    public static event System.Action<string> onMenuItemSelected;


    void Start ()
	{
        UpdateComponentLinks();
        
        UpdateInAppText();

		string oldSelected = PlayerPrefs.GetString("MENU_ITEM_BUTTON_LAST_SELECTED", "NONE");
		SetSelected(((oldSelected == "NONE") && _selected) || (oldSelected == gameObject.name));
	}

    public void UpdateComponentLinks ()
    {
        if (InAppTitle != null)
        {
            text_InAppTitleText = InAppTitle.GetComponent<Text>();
            uibmp_InAppTitleText = InAppTitle.GetComponent<UIBitmapFont>();
        }

        if (InAppDescription != null)
        {
            text_InAppDescription = InAppDescription.GetComponent<Text>();
            uibmp_InAppDescription = InAppDescription.GetComponent<UIBitmapFont>();
        }

        if (InAppPrice != null)
        {
            text_InAppPrice = InAppPrice.GetComponent<Text>();
            uibmp_InAppPrice = InAppPrice.GetComponent<UIBitmapFont>();
        }

        if (InAppOwnedText != null)
        {
            text_InAppOwnedText = InAppOwnedText.GetComponent<Text>();
            uibmp_InAppOwnedText = InAppOwnedText.GetComponent<UIBitmapFont>();
        }

        if (InAppNotOwnedText != null)
        {
            text_InAppNotOwnedText = InAppNotOwnedText.GetComponent<Text>();
            uibmp_InAppNotOwnedText = InAppNotOwnedText.GetComponent<UIBitmapFont>();
        }
    }

	public void OnEnable ()
	{
		if (TGTools.Billing != null)
		{
			TGTools.Billing.onReceivedInApps+=UpdateInAppText;
			TGTools.Billing.onPurchasedInApp+=InAppPurchased;
		} else {
            Debug.Log("NAO ITI " + this.gameObject.name);
        }
	}

	public void OnDisable ()
	{
		if (TGTools.Billing != null)
		{
			TGTools.Billing.onReceivedInApps-=UpdateInAppText;
			TGTools.Billing.onPurchasedInApp-=InAppPurchased;
		}
	}

	private void SetSelected (bool selectedcheck)
	{
		_selected = selectedcheck;

		if (selectedcheck) {
			
			foreach (Transform tr in transform.parent) {
				
				if (tr.name != gameObject.name) {
					tr.GetComponent<TGMenuItemButton>().SetSelected(false);
				}
			}

			PlayerPrefs.SetString("MENU_ITEM_BUTTON_LAST_SELECTED", gameObject.name);
			PlayerPrefs.Save();

            if (menuBuyButton != null)
            {
                menuBuyButton.SetInApp(gameObject.name);
            }
            
            if (onMenuItemSelected != null)
            {
                onMenuItemSelected(this.gameObject.name);
            }
		}

		if (InAppSelectedImage != null) {
			InAppSelectedImage.SetActive(selectedcheck);
		}
	}

	public void UpdateInAppText()
	{
        foreach (TGInAppPurchase item in TGInApps.INAPPS)
        {
            if (item.bundle == this.gameObject.name)
            {
                SetButtonTexts(item);
                return;
            }
        }

        // INAPP NOT FOUND
        SetButtonTextError();
    }

    public void InAppPurchased(string bundle)
    {
        if (bundle == "surprisebox")
        {
            if (TGTools.Billing.ExpendCurrencyAmount(TGInAppsCurrencyName.SURPRISEBOX, 1.0f))
            {
                string boughtStr = "";
                int boughtIndex = 0;
                int aircraftIndex = (int)Random.Range(0, TGInApps.INAPPS.Length);

                for (boughtIndex = 0; boughtIndex < TGInApps.INAPPS.Length; boughtIndex++)
                {
                    if (TGInApps.INAPPS[aircraftIndex].purchased || !TGInApps.INAPPS[aircraftIndex].customData.isAircraft)
                    {
                        aircraftIndex = (int)Random.Range(0, TGInApps.INAPPS.Length);
                        continue;
                    }
                    break;
                }

                if (boughtIndex < TGInApps.INAPPS.Length)
                {
                    TGTools.Billing.SetPurchasedInApp(TGInApps.INAPPS[aircraftIndex]);

                    foreach (Transform tr in transform.parent)
                    {
                        if (tr.name == TGInApps.INAPPS[aircraftIndex].bundle)
                        {
                            tr.GetComponent<TGMenuItemButton>().SetButtonTexts(TGInApps.INAPPS[aircraftIndex]);
                            break;
                        }
                    }
                    if (OnSurpriseBoxBought != null) OnSurpriseBoxBought(TGInApps.INAPPS[aircraftIndex].bundle);

                    bool allAircraftsOwned = true;
                    foreach (TGInAppPurchase item in TGInApps.INAPPS)
                    {
                        if (item.customData.isAircraft)
                        {
                            if (!item.purchased)
                            {
                                allAircraftsOwned = false;
                                break;
                            }
                        }
                    }
                    if (allAircraftsOwned)
                    {
                        TGMenuItemButton[] allSurprise = GameObject.FindObjectsOfType<TGMenuItemButton>();
                        foreach (TGMenuItemButton tr in allSurprise)
                        {
                            if (tr.gameObject.name == "surprisebox")
                            {
                                foreach (TGInAppPurchase item in TGInApps.INAPPS)
                                {
                                    if (item.bundle == "surprisebox")
                                    {
                                        tr.SetButtonTexts(item);
                                    }
                                }
                            }
                        }
                    }

                    return;
                }
            }
        }
        else {
            bool allAircraftsOwned = true;
            foreach (TGInAppPurchase item in TGInApps.INAPPS)
            {
                if (item.customData.isAircraft)
                {
                    if (!item.purchased)
                    {
                        allAircraftsOwned = false;
                        break;
                    }
                }
            }
            if (allAircraftsOwned) {
                TGMenuItemButton[] allSurprise = GameObject.FindObjectsOfType<TGMenuItemButton>();
                foreach (TGMenuItemButton tr in allSurprise)
                {
                    if (tr.gameObject.name == "surprisebox")
                    {
                        foreach (TGInAppPurchase item in TGInApps.INAPPS)
                        {
                            if (item.bundle == "surprisebox")
                            {
                                tr.SetButtonTexts(item, false);
                            }
                        }
                    }
                }
            }

            if (bundle == this.gameObject.name)
            {
                foreach (TGInAppPurchase item in TGInApps.INAPPS)
                {
                    if (item.bundle == this.gameObject.name)
                    {
                        SetButtonTexts(item);
                        return;
                    }
                }
            }
        }
    }

	public void OnButtonPressed ()
	{
		
		if (_selected) {
			return;
		}
		if (menuBuyButton == null) {
            if (gameObject.name == "surprisebox")
            {
                bool allAircraftsOwned = true;
                foreach (TGInAppPurchase item in TGInApps.INAPPS)
                {
                    if (item.customData.isAircraft)
                    {
                        if (!item.purchased)
                        {
                            allAircraftsOwned = false;
                            break;
                        }
                    }
                }
                if (allAircraftsOwned) return;
            }
            TGTools.Billing.StartItemPurchase(this.gameObject.name);
		} else {
			SetSelected(true);
		}
	}

	public void SetButtonTexts (TGInAppPurchase inapp, bool? active = null)
	{
		if (text_InAppTitleText != null) {
			text_InAppTitleText.text = inapp.title;
		} else if (uibmp_InAppTitleText != null) {
			uibmp_InAppTitleText.text = inapp.title;
		}


		if (text_InAppDescription != null) {
			text_InAppDescription.gameObject.SetActive(true);
			text_InAppDescription.text = inapp.description;
		} else if (uibmp_InAppDescription != null) {
			uibmp_InAppDescription.gameObject.SetActive(true);
			uibmp_InAppDescription.text = inapp.description;
		}

		if (text_InAppPrice != null) {
			text_InAppPrice.text = inapp.priceText;
			text_InAppPrice.gameObject.SetActive(!inapp.purchased);
		} else if (uibmp_InAppPrice != null) {
			uibmp_InAppPrice.text = inapp.priceText;
			uibmp_InAppPrice.gameObject.SetActive(!inapp.purchased);
		}

		if (text_InAppOwnedText != null) {
			if (inapp.purchased) {
				text_InAppOwnedText.text = OwnedString;
			}
			text_InAppOwnedText.gameObject.SetActive(inapp.purchased);
		} else if (uibmp_InAppOwnedText != null) {
			if (inapp.purchased) {
				uibmp_InAppOwnedText.text = OwnedString;
			}
			uibmp_InAppOwnedText.gameObject.SetActive(inapp.purchased);
		}

		if (text_InAppNotOwnedText != null) {
			if (!inapp.purchased) {
				text_InAppNotOwnedText.text = NotOwnedString;
				text_InAppNotOwnedText.gameObject.SetActive(true);
			}
			text_InAppNotOwnedText.gameObject.SetActive(!inapp.purchased);
		} else if (uibmp_InAppNotOwnedText != null) {
			if (!inapp.purchased) {
				uibmp_InAppNotOwnedText.text = NotOwnedString;
				uibmp_InAppNotOwnedText.gameObject.SetActive(true);
			}
			uibmp_InAppNotOwnedText.gameObject.SetActive(!inapp.purchased);
		}

		if (active == null) {
			if (InAppOwnedImage != null) {
				InAppOwnedImage.SetActive(inapp.purchased);
			}
			if (InAppNotOwnedImage != null) {
				InAppNotOwnedImage.SetActive(!inapp.purchased);
			}
			if (InAppSelectedImage != null) {
				InAppSelectedImage.SetActive(selected);
			}
		} else {
			if (InAppOwnedImage != null) {
				InAppOwnedImage.SetActive(!((bool)active));
			}
			if (InAppNotOwnedImage != null) {
				InAppNotOwnedImage.SetActive(((bool)active));
			}
			if (InAppSelectedImage != null) {
				InAppSelectedImage.SetActive(selected);
			}
		}
	}

	public void SetButtonTextError ()
	{
		if (text_InAppTitleText != null) {
			text_InAppTitleText.text = "INAPP NOT FOUND\n" + gameObject.name;
		} else if (uibmp_InAppTitleText != null) {
			uibmp_InAppTitleText.text = "INAPP NOT FOUND\n" + gameObject.name;
		}


		if (text_InAppDescription != null) {
			text_InAppDescription.gameObject.SetActive(false);
		} else if (uibmp_InAppDescription != null) {
			uibmp_InAppDescription.gameObject.SetActive(false);
		}

		if (text_InAppPrice != null) {
			text_InAppPrice.gameObject.SetActive(false);
		} else if (uibmp_InAppPrice != null) {
			uibmp_InAppPrice.gameObject.SetActive(false);
		}

		if (text_InAppOwnedText != null) {
			text_InAppOwnedText.gameObject.SetActive(false);
		} else if (uibmp_InAppOwnedText != null) {
			uibmp_InAppOwnedText.gameObject.SetActive(false);
		}

		if (text_InAppNotOwnedText != null) {
			text_InAppNotOwnedText.gameObject.SetActive(false);
		} else if (uibmp_InAppNotOwnedText != null) {
			uibmp_InAppNotOwnedText.gameObject.SetActive(false);
		}

		if (InAppOwnedImage != null) {
			InAppOwnedImage.SetActive(false);
		}
		if (InAppNotOwnedImage != null) {
			InAppNotOwnedImage.SetActive(false);
		}
		if (InAppSelectedImage != null) {
			InAppSelectedImage.SetActive(false);
		}
	}

}
