/*
 * Drives the aircraft selection menu. createButtons adds one company tab per ButtonType and one
 * grid button per in-app product flagged as aircraft, tagging each with the company parsed from
 * its second includeOn entry. Picking a tab shows that company's aircraft and slides
 * airplaneContent up in a coroutine. Picking a different tab while the grid is up first slides it
 * down, then AnimEnded swaps the content and slides it up again. The chosen aircraft sprite and
 * the last tab index persist through PlayerPrefs, and a surprise-box result image shows for two
 * seconds.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class MenuScroll : MonoBehaviour
{
	private List<ButtonGrid> _gridContent = new List<ButtonGrid>();
	public float animTime = 3f;
	public Sprite[] buttonImages;
	public GameObject itemPrefab;
	public GameObject restorePurchases;
	public RectTransform airplanesView;
	public RectTransform airplaneContent;
	public Sprite[] companyButtonImages;
	public GameObject companyItemPrefab;
	private int lastCompanyIndex;
	public Image selectedAirplane;
	private string lastImage;
	public Image surpriseBoxResultImage;	

	/// <summary>
	/// Names must equal the text after "pack" in includeOn[1], since CheckButtonType parses them by
	/// name. Their order must match companyButtonImages and the tab children, and Count is the
	/// number of companies.
	/// </summary>
	public enum ButtonType 
	{
		cezna = 0,
		beechcraft = 1,
		learjet = 2,
		airbus = 3,
		boeing = 4,
		embraer = 5,
		fighters = 6,
		specials = 7,
		Count = 8
	}

	/// <summary>
	/// Shows the popup parent and uses the sprite named like the bundle; if none matches, the
	/// previous sprite stays. Calling again restarts the two-second hide timer.
	/// </summary>
	public void ChangeSurpriseBoxImage(string bundle)
	{
		surpriseBoxResultImage.transform.parent.gameObject.SetActive(true);

		foreach (Sprite sprite in buttonImages)
		{
			if(sprite.name == bundle)
			{
				surpriseBoxResultImage.sprite = sprite;
				break;
			}
		}

		CancelInvoke("HideSurpriseBoxNotification");
		Invoke("HideSurpriseBoxNotification", 2f);
	}

	void HideSurpriseBoxNotification()
	{
		surpriseBoxResultImage.transform.parent.gameObject.SetActive(false);
	}

	public void Start()
	{
		TGMenuItemButton.onMenuItemSelected += MenuItemToSelect;

		// GetString returns an empty string for a missing key, which skips the lookup below.
		lastImage = PlayerPrefs.GetString("LAST_IMAGE");

		if (lastImage != string.Empty) {
			foreach (Sprite sprite in buttonImages)
			{	
				if(sprite.name == lastImage)
				{
					selectedAirplane.sprite = sprite;
					break;
				}
			}
		}
	}

	void OnDestroy()
	{
		TGMenuItemButton.onMenuItemSelected -= MenuItemToSelect;
		PlayerPrefs.SetInt("LAST_COMPANY_INDEX", lastCompanyIndex);
        PlayerPrefs.SetString("LAST_IMAGE", lastImage);
	}

	public void MenuItemToSelect(string bundle)
	{
	}

	public void createButtons(TGInAppPurchase[] avioes)
	{
		// Tabs become the first children of this transform in enum order, so child i is the tab
		// for ButtonType i; SetGridContent depends on this.
		for(int i = 0; i < (int)ButtonType.Count; i++)
		{
			GameObject newButton = Instantiate(companyItemPrefab,transform);
			newButton.transform.localScale = Vector3.one;
			newButton.GetComponent<Button>().image.sprite = companyButtonImages[i];

			ButtonType type = (ButtonType)i;
			// type is a fresh local per iteration, so each listener captures its own company.
			newButton.GetComponent<Button>().onClick.AddListener(() => {
				SetGridContent(type);
			});
		}

		lastCompanyIndex = PlayerPrefs.GetInt("LAST_COMPANY_INDEX");
		// Each tab's first child is its selection marker; this shows the marker of the last saved
		// tab, which defaults to index 0.
		transform.GetChild(lastCompanyIndex).GetChild(0).gameObject.SetActive(true);

		int isVirgin = PlayerPrefs.GetInt("IS_GAME_VIRGIN");

		TGMenuBuyButton menuBuyButton = FindObjectOfType<TGMenuBuyButton>();

		for(int i = 0; i < avioes.Length; i++)
		{
			if(avioes[i].customData.isAircraft){
				TGInAppPurchase inApp = avioes[i];//Make a copy of local area
				string imageName = inApp.bundle;
				GameObject itemButton = TGStaticsAndTools.InstantiateAtZero(itemPrefab, airplanesView.transform);
				RectTransform rect = itemButton.GetComponent<RectTransform>();
				
				rect.localScale = Vector3.one;
				
				itemButton.name = imageName;
				
				TGMenuItemButton tgMenuItem = itemButton.GetComponent<TGMenuItemButton>();
				tgMenuItem.menuBuyButton = menuBuyButton;
				
				tgMenuItem.GetComponent<Image>().sprite = null;
				foreach (var spriteButtonImage in buttonImages)
				{
					if (spriteButtonImage.name.ToLower() == inApp.bundle.ToLower())
					{
						tgMenuItem.GetComponent<Image>().sprite = spriteButtonImage;
						break;
					}
				}
				
				tgMenuItem.OnSurpriseBoxBought = ChangeSurpriseBoxImage;
				itemButton.GetComponent<Button>().onClick.AddListener(() => {
					SnapTo(itemButton.GetComponent<RectTransform>()); });
				
				// On the first run (flag 0), the first already purchased aircraft is marked
				// selected and the flag is stored as 999, so later runs skip this.
				if(isVirgin == 0 && avioes[i].purchased == true)
				{
					isVirgin = 999;
					tgMenuItem.selected = true;
					PlayerPrefs.SetInt("IS_GAME_VIRGIN", isVirgin);
				}

				_gridContent.Add(new ButtonGrid(itemButton, CheckButtonType(avioes[i])));
			}
		}
		
		if(TGBuildConfig.BUILD_TYPE != TGBuildType.GOOGLE_PLAY)
			TGStaticsAndTools.InstantiateAtZero(restorePurchases, transform);
	}

	public void SnapTo(RectTransform target)
	{
		Canvas.ForceUpdateCanvases();

		selectedAirplane.sprite = target.GetComponent<Image>().sprite;
		// Stored in OnDestroy and restored in Start.
		lastImage = selectedAirplane.sprite.name;

		UpGridAnimation(false);
	}

	public ButtonType CheckButtonType(TGInAppPurchase item)
	{//bundle = pack + planeCompany
		// Example: "packboeing" becomes "boeing" and parses to ButtonType.boeing; a name outside
		// the enum makes Enum.Parse throw.
		string company = item.includeOn[1].Replace("pack", string.Empty);

		return (ButtonType)System.Enum.Parse(typeof(ButtonType), company);
	}

	public void SetGridContent(ButtonType type)
	{
		// Tab clicks are ignored while a slide is running.
		if(toAnim == true)
			return;

		lastCompanyIndex = (int)type;
		Transform items = this.transform;
		// The boeing grid gets a taller view, 850 instead of 716.5.
		airplanesView.sizeDelta = new Vector2(airplanesView.sizeDelta.x, 
		                                      type == ButtonType.boeing ? 850f: 716.5f);
		
		for (int i = 0; i < (int)ButtonType.Count; i++) {
			items.GetChild(i).GetChild(0).gameObject.SetActive(i == (int)type);
		}




		// If the grid is down, the content is swapped now and slides up. If it is up, it slides
		// down, and only when the company changed does AnimEnded swap the content and slide it
		// back up after the coroutine finishes.
		if (animUping == false)
		{
			animEnded = null;
			for (int i = 0; i < _gridContent.Count; i++)
			{
				_gridContent[i].button.SetActive(_gridContent[i].buttonType == type);
			}

			selectedType = type;
			UpGridAnimation(true);
		}
		else
		{
			selectedType = type;
			//only if is changing content
			if (lastType != selectedType)
			{
				animEnded = AnimEnded;
			}
			
			UpGridAnimation(false);
		}
		
		lastType = selectedType; 
	}

	public void CloseContent()
	{
		UpGridAnimation(false);
	}

	private void UpGridAnimation(bool toUp)
	{
		// Up targets y 458.3; down targets -458.3.
		float target = toUp ? 458.3f : -458.3f;

		if (toAnim == false)
		{
			animUping = toUp;
			StopCoroutine("GridAnimation");
			StartCoroutine(GridAnimation(target));
		}
	}

	private delegate void OnAnimEnded();

	private void AnimEnded()
	{
		for (int i = 0; i < _gridContent.Count; i++)
		{
			_gridContent[i].button.SetActive(_gridContent[i].buttonType == selectedType);
		}

		UpGridAnimation(true);

		animEnded = null;
	}
                             
	private IEnumerator GridAnimation(float target)
	{
		toAnim = true;
		bool finish = false;
		Vector2 position = airplaneContent.anchoredPosition;
		
		float elapsedTime = 0;
		while (!finish)
		{
			elapsedTime += Time.deltaTime;
			
			// The factor elapsedTime/animTime grows each frame while lerping from the current
			// position. The slide eases out and reaches the target once elapsedTime reaches
			// animTime (3 s by default).
			position.y = Mathf.Lerp(position.y, target, elapsedTime / animTime);
			airplaneContent.anchoredPosition = position;
			
			
			if (elapsedTime >= animTime)
			{
				position.y = target;
				finish = true;
				toAnim = false;
			}

			yield return null;
		}

		toAnim = false;
		
		// The callback runs after toAnim is cleared, so its own UpGridAnimation call is not
		// blocked.
		if (animEnded != null)
		{
			animEnded();
		}
	}

	private bool toAnim;
	private bool animUping;
	private MenuScroll.OnAnimEnded animEnded;
	private MenuScroll.ButtonType lastType;
	private MenuScroll.ButtonType selectedType;
}

/// <summary>
/// Pairs a grid button with its company so SetGridContent and AnimEnded can filter which buttons
/// are visible.
/// </summary>
public struct ButtonGrid
{
	public GameObject button;
	public MenuScroll.ButtonType buttonType;

	public ButtonGrid(GameObject button, MenuScroll.ButtonType type)
	{
		this.button = button;
		this.buttonType = type;
	}
}
