/*
 * Slides a column of purchase-offer buttons out of and back into view. Children whose product, or
 * the "packall" bundle, is already bought are hidden. The rest get a collapsed x of -100 and an
 * expanded x of -320. A first click starts the expand animation and schedules a collapse six
 * seconds later. Clicks during expanding, expanded or returning states start a purchase of the
 * product named like the button. Purchases of the three pack bundles rebuild the list and collapse
 * it.
 */
using UnityEngine;

public class MenuOffers : MonoBehaviour {

    private RectTransform[] buttons;
    private bool expanded;
    private bool shouldExpand;
    private bool shouldReturn;
    private Vector3[] startPositions;
    private Vector3[] expandedPositions;
    private float timeLerp;


    // Use this for initialization
    void Start() {
        UpdateVisibleButtons();
        // The handler is removed again in OnDestroy so the billing event does not keep calling a
        // destroyed menu.
        TGTools.Billing.onPurchasedInApp += onPurchasedInApp;
    }

    void OnDestroy() {
        if (TGTools.Billing != null) {
            TGTools.Billing.onPurchasedInApp -= onPurchasedInApp;
        }
    }

    void UpdateVisibleButtons() {
        int visible = 0;

        foreach (Transform child in transform) {
            // Buying "packall" hides every offer; otherwise only a child named after a bought
            // product is hidden.
            if (TGTools.Billing.IsPurchased(child.name) || TGTools.Billing.IsPurchased("packall")) {
                child.gameObject.SetActive(false);
            }
            else {
                visible++;
            }
        }

        buttons = new RectTransform[visible];
        startPositions = new Vector3[buttons.Length];
        expandedPositions = new Vector3[buttons.Length];


        int i = 0;
        foreach (Transform child in transform) {
            if (child.gameObject.activeSelf) {
                buttons[i] = child.GetComponent<RectTransform>();
                startPositions[i] = buttons[i].anchoredPosition;
                // Only x is overridden; each button keeps its own y, so the column slides
                // horizontally.
                startPositions[i].x = -100f;

                expandedPositions[i] = buttons[i].anchoredPosition;
                expandedPositions[i].x = -320f;

                i++;
            }
        }
    }

    void onPurchasedInApp(string bundle) {
        if (bundle == "packall" || bundle == "packlong" || bundle == "packshort") {
            UpdateVisibleButtons();
            StartReturn();
        }
    }

    public void StartReturn() {
        timeLerp = 0f;
        shouldExpand = false;
        shouldReturn = true;
    }

    public void ButtonClick(GameObject button) {
        Debug.Log(button.name + " " + Time.realtimeSinceStartup.ToString("N8"));
        if (expanded || shouldExpand || shouldReturn) {
            TGTools.Billing.StartItemPurchase(button.name);
        }
        else if (!expanded) {
            timeLerp = 0f;
            shouldExpand = true;
            // Cancelling first leaves at most one pending automatic collapse.
            CancelInvoke("StartReturn");
            Invoke("StartReturn", 6f);
        }
    }

    // Update is called once per frame
    void Update() {

        if (shouldExpand) {
            for (int i = 0; i < buttons.Length; i++) {
                // The lerp factor is staggered by 0.25 per button so lower buttons start later.
                // Example: at timeLerp 0.5, button 0 gets factor 0.5 and button 2 gets 0. Lerping
                // from the current position makes the motion ease out.
                buttons[i].anchoredPosition = Vector3.Lerp(buttons[i].anchoredPosition, expandedPositions[i], timeLerp - (i * 0.25f));
            }

            // timeLerp grows 2 per second, so the expansion ends after about one second with a
            // final snap to the exact targets.
            timeLerp += Time.deltaTime * 2f;


            if (timeLerp > 2f) {
                for (int i = 0; i < buttons.Length; i++) {
                    buttons[i].anchoredPosition = expandedPositions[i];
                }

                shouldReturn = false;
                shouldExpand = false;
                expanded = true;
            }

        } else if (shouldReturn) {
            for (int i = 0; i < buttons.Length; i++) {
                buttons[i].anchoredPosition = Vector3.Lerp(buttons[i].anchoredPosition, startPositions[i], timeLerp - (i * 0.25f));
            }

            // Returning grows 3 per second and ends at 1, about a third of a second. Buttons with
            // index 4 or higher never get a positive factor and reach their start only through the
            // final snap.
            timeLerp += Time.deltaTime * 3f;

            if (timeLerp > 1f) {
                for (int i = 0; i < buttons.Length; i++) {
                    buttons[i].anchoredPosition = startPositions[i];
                }

                shouldReturn = false;
                shouldExpand = false;
                expanded = false;
            }
        }
    }
}
