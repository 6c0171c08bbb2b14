/*
 * Runs a skin-picking screen. It previews the skin at index showedItem on both the Cat and Coat
 * renderers, toggles a per-skin particle effect, and sets which of the current, wear, locked and
 * buy buttons appear. Ownership and the worn skin live in SavingGame._savingGame.customize, where
 * isSold and SelectedItem are indexed like customize.elements. Arrow clicks go through
 * leftButtonClick, which moves showedItem and then calls checkArrows and viewCustomize. Buying
 * deducts coins, marks the skin sold, wears it and saves. A "HasNewSkin" PlayerPrefs flag raised
 * by checkCutomize keeps customNotification visible until the panel is opened.
 */
using UnityEngine.UI;
using UnityEngine;

public class CustomizeController : MonoBehaviour {
    public GameObject Cat, Coat;
    public Customize customize;
    public Levels levels;
    public GameObject customizeUI, customNotification;
    public Button leftArrow, rightArrow, curremtBtn, wearBtn, lockedBtn, buyBtn, buybutton2;
    public GameObject starImg, coinImg;
    public Text priceTxt;
    /// <summary>
    /// Index of the skin being browsed; leftButtonClick clamps it to 0..elements.Length-1, and it
    /// also indexes isSold and _particles.
    /// </summary>
    public int showedItem;
    public Color hideColor;
    /// <summary>
    /// One effect per skin, in the same order as customize.elements, because showPrefab picks an
    /// effect by skin index.
    /// </summary>
    public GameObject[] _particles;


    private void Start () {
        // Runs before the flag check below, so any skin that became unlocked or affordable raises
        // the notification on this same launch.
        checkCutomize ();
        changeTexture (SavingGame._savingGame.customize.SelectedItem);

        if (PlayerPrefs.HasKey ("HasNewSkin") && customNotification != null) {
            customNotification.SetActive (true);
        }
    }

    private void Update () {

    }


    // Методы для спецэффектов
    public void hideAllPrefabs () {
        foreach (GameObject obj in _particles) {
            obj.SetActive (false);
        }
    }
    /// <summary>
    /// There is no bounds check, so i must be a valid index into _particles.
    /// </summary>
    public void showPrefab (int i) {
        _particles [i].SetActive (true);
    }





    /// <summary>
    /// Unlike viewCustomize, this always paints white and shows the effect without checking
    /// ownership, so it suits the skin actually worn.
    /// </summary>
    public void changeTexture (int i) {
        showedItem = i;
        Cat.GetComponent<Renderer> ().material.mainTexture = customize.elements [i].elementTexture;
        Coat.GetComponent<Renderer> ().material.mainTexture = customize.elements [i].elementTexture;
        Cat.GetComponent<Renderer> ().material.color = Color.white;
        Coat.GetComponent<Renderer> ().material.color = Color.white;

        hideAllPrefabs ();
        showPrefab (i);
    }


    // проверяем не может ли пользователь купить какой нибудь скин. 
    // Если может, показываем уведомление о новых скинах
    public void checkCutomize () {
        for (int i = 0; i < customize.elements.Length; i++) {
            // Star skins need no purchase: once maxStars reaches the price, the skin is marked
            // sold here, e.g. a price of 30 with maxStars at 32 unlocks it.
            if (customize.elements [i].isStar && SavingGame._savingGame.levels.maxStars >= customize.elements [i].price
                && SavingGame._savingGame.customize.isSold [i] == false) {
                SavingGame._savingGame.customize.isSold [i] = true;
                PlayerPrefs.SetInt ("HasNewSkin", 1);
            }

            // Coin skins not yet owned only raise the notice and stay locked until buyElement.
            if (!customize.elements [i].isStar && coin.Coin >= customize.elements [i].price
                && SavingGame._savingGame.customize.isSold [i] == false) {
                PlayerPrefs.SetInt ("HasNewSkin", 1);
            }
        }
    }


    // пользователь нажимает кнопку Buy под просматриваемым скином
    public void buyElement () {
        // если за монеты
        if (customize.elements [showedItem].isStar == false && customize.elements [showedItem].price <= coin.Coin) {
            // The price <= Coin test keeps the balance from going negative, e.g. 120 coins minus a
            // price of 100 leaves 20.
            coin.Coin -= customize.elements [showedItem].price;
            SavingGame._savingGame.customize.isSold [showedItem] = true;
            // Wearing the skin before saving lets a single saveGame store both the purchase and
            // the new selection.
            selectSkin ();
            SavingGame._savingGame.saveGame ();
        }
        else {
            // если за звёзды
            if (customize.elements [showedItem].isStar == true && settings.staredSkinCost <= coin.Coin) {
                // A star skin bought here costs the shared settings.staredSkinCost rather than its
                // own price, and it is still paid in coins. If neither branch matches, nothing
                // changes.
                coin.Coin -= settings.staredSkinCost;
                SavingGame._savingGame.customize.isSold [showedItem] = true;
                selectSkin ();
                SavingGame._savingGame.saveGame ();
            }
        }
    }


    // выбор скина пользователем
    public void selectSkin () {
        SavingGame._savingGame.customize.SelectedItem = showedItem;
        checkArrows ();
        viewCustomize ();
    }



    // просмотр пользователем одного или другого скина
    public void viewCustomize () {
        Cat.GetComponent<Renderer> ().material.mainTexture = customize.elements [showedItem].elementTexture;
        // Unowned skins are previewed tinted with hideColor instead of white.
        Cat.GetComponent<Renderer> ().material.color = SavingGame._savingGame.customize.isSold [showedItem] ? Color.white : hideColor;

        Coat.GetComponent<Renderer> ().material.mainTexture = customize.elements [showedItem].elementTexture;
        Coat.GetComponent<Renderer> ().material.color = SavingGame._savingGame.customize.isSold [showedItem] ? Color.white : hideColor;

        hideAllPrefabs ();
        if (SavingGame._savingGame.customize.isSold [showedItem] == true) {
            showPrefab (showedItem);
        }
    }




    public void show_hideCustomizePanel () {
        if (customizeUI.activeSelf == true) {
            customizeUI.SetActive (false);
            // Closing restores the worn skin, since browsing may have left a different or unowned
            // skin on the model.
            changeTexture (SavingGame._savingGame.customize.SelectedItem);
        }
        else {
            customizeUI.SetActive (true);
            customNotification.SetActive (false);
            // Opening the panel counts as seeing the new skins, so the flag is removed and the
            // notification is hidden.
            PlayerPrefs.DeleteKey ("HasNewSkin");
            showedItem = SavingGame._savingGame.customize.SelectedItem;
            checkArrows ();
        }
    }



    // показывает стрелки вправо и влево
    private void checkArrows () {
        // With five skins, for example, index 0 disables the left arrow and index 4 disables the
        // right arrow.
        leftArrow.interactable = showedItem > 0;
        rightArrow.interactable = showedItem < customize.elements.Length - 1;

        // показывает кнопку current у элемента под который выбран в данный момент скин
        curremtBtn.gameObject.SetActive (showedItem == SavingGame._savingGame.customize.SelectedItem);

        // показывает кнопку wear, если скин куплен, но не выбран пользователем
        wearBtn.gameObject.SetActive (
            SavingGame._savingGame.customize.isSold [showedItem] &&
            showedItem != SavingGame._savingGame.customize.SelectedItem);

        // показывает кнопку lockedBtn просматриваемому скину - за звезды
        lockedBtn.gameObject.SetActive (
            SavingGame._savingGame.customize.isSold [showedItem] == false &&
            customize.elements [showedItem].isStar &&
            showedItem != SavingGame._savingGame.customize.SelectedItem);

        // показывает кнопку buyBtn просматриваемому скину - за монеты
        buyBtn.gameObject.SetActive (
            SavingGame._savingGame.customize.isSold [showedItem] == false &&
            !customize.elements [showedItem].isStar &&
            showedItem != SavingGame._savingGame.customize.SelectedItem);

        // For the worn skin only the current button shows; otherwise exactly one of wear, locked
        // or buy shows, since they split on isSold and isStar. buybutton2 and the star icon go
        // with the star-locked state, the coin icon goes with coin-buy, and the price text is
        // hidden when nothing is for sale.
        buybutton2.gameObject.SetActive (false);
        if (lockedBtn.gameObject.activeSelf) {
            buybutton2.gameObject.SetActive (true);
            starImg.SetActive (true);
            coinImg.SetActive (false);
            priceTxt.gameObject.SetActive (true);
            priceTxt.text = customize.elements [showedItem].price.ToString ();
        }
        else if (buyBtn.gameObject.activeSelf) {
            starImg.SetActive (false);
            coinImg.SetActive (true);
            priceTxt.gameObject.SetActive (true);
            priceTxt.text = customize.elements [showedItem].price.ToString ();
        }
        else {
            starImg.SetActive (false);
            coinImg.SetActive (false);
            priceTxt.gameObject.SetActive (false);
        }
    }


    // о просмотре скинов. Нажимаем стрелку вправо влево
    public void leftButtonClick (bool isLeft) {
        // Clamping means a left click at index 0 leaves the index at 0 rather than -1.
        showedItem = Mathf.Clamp (isLeft ? showedItem - 1 : showedItem + 1, 0, customize.elements.Length - 1);
        checkArrows ();
        viewCustomize ();
    }
}
