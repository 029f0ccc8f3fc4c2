/*
 * Builds a scrollable grid of dress-up choices for one item category at a time and applies the
 * chosen item to the character. Awake caches the GridLayoutGroup, publishes the static Instance
 * and schedules the first grid; Start creates the list that createGrid appends to. Category
 * buttons call OnClickGridSideItem, which rebuilds the grid through createGrid, which takes
 * sprites from GetDressUpSprites and wires each cell to OnClickGridItem. A tapped locked cell is
 * held until onVideoAdCompleted unlocks and applies it, and both click handlers request ads from
 * SDKManager using alternating counters.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GridManager : MonoBehaviour
{
    #region INSPECTOR_VAR

    /// <summary>
    /// Cloned once per sprite; createGrid expects it to carry an Image, a Button and a child named
    /// lock.
    /// </summary>
    public DressUpItem GridItemPrefab;
    private GridLayoutGroup grid;

    public Character character;
    public ScrollRect scrollRect;

    /// <summary>
    /// Sprite sets per category, chosen by GetDressUpSprites; array position becomes each cell's
    /// itemIndex.
    /// </summary>
    public Sprite[] dresses, shoes, glasses, eyes, hairs;
    #endregion

    #region CLASS_VAR

    /// <summary>
    /// Created in Start, so createGrid must not run before Start has run.
    /// </summary>
    private List<DressUpItem> items;
    public static GridManager Instance;
    #endregion

    #region PRIVATE_VAR

    private Constants.DressUpItemType currentItemType;

    private DressUpItem dressupToUnlock = null;

    /// <summary>
    /// Shared by the dress, hairs and shoes buttons only, so those three alternate ad requests
    /// together.
    /// </summary>
    private int sideItemClickCount=0;

    public int ClickTime;
    #endregion

    #region MONO_BEHAVIOUR

    void Awake()
    {
        grid = GetComponent<GridLayoutGroup>();

        // Invoke looks the method up by name, so renaming createStartingGrid silently stops the
        // first build; the two-second delay also lets Start create items first.
        Invoke("createStartingGrid", 2f);

        Instance = this;
    }

    // Use this for initialization
    void Start()
    {
        items = new List<DressUpItem>();
    }

    void OnEnable()
    {
    }

    void OnDisable()
    {
    }

    #endregion

    #region PUBLIC_METHODS

    public void createStartingGrid()
    {
        // Seeding a type other than EYES lets the unforced call below pass createGrid's
        // early-return check.
        currentItemType = Constants.DressUpItemType.HAIRS;
        createGrid(Constants.DressUpItemType.EYES, false);
    }

    public void createGrid(Constants.DressUpItemType itemType,bool isForceFully = false)
    {
        // Re-selecting the shown category does nothing unless forced; forcing also mutes the
        // category voice line.
        if (itemType == currentItemType && !isForceFully)
            return;

        currentItemType = itemType;

        var itemInt = (int)itemType;
        // Old cells are cleared before new ones are parented; Unity destroys them at the end of
        // the frame.
        foreach (Transform child in grid.transform)
        {
            Destroy(child.gameObject);
        }

        var spriteArray = GetDressUpSprites(itemType, isForceFully);
        // The enum's integer value indexes the height, spacing and lock-scale tables, so each
        // table needs an entry per category.
        var imageHeight = Constants.DRESSUP_ITEM_IMAGE_HEIGHTS[itemInt];
        grid.cellSize = new Vector2(150f, imageHeight);
        var gridSpacing = Constants.GRID_SPACING[itemInt];
        grid.spacing = new Vector2(0, gridSpacing);
        var length = 0;
        foreach (var sprite in spriteArray)
        {
            var nItem = Instantiate(GridItemPrefab);
            nItem.itemIndex = length;
            nItem.itemType = itemType;
            var image = nItem.GetComponent<Image>();
            image.sprite = sprite;

            if (isDressUpTypeLocked(itemType, nItem.itemIndex))
            {
                var lockImage = nItem.transform.Find("lock");
                lockImage.gameObject.SetActive(true);
                lockImage.localScale = new Vector2(Constants.GRID_ITEM_LOCK_SCALE[itemInt],Constants.GRID_ITEM_LOCK_SCALE[itemInt]);
                nItem.isLocked = true;
            }
            else
            {
                var lockImage = nItem.transform.Find("lock");
                lockImage.gameObject.SetActive(false);
                nItem.isLocked = false;
            }
            items.Add(nItem);

            var itemTransform = nItem.transform;
            itemTransform.SetParent(grid.transform);
            itemTransform.localScale = Vector3.one;
            var localPosition = itemTransform.localPosition;
            localPosition.z = 0;
            itemTransform.localPosition = localPosition;
            // The delegate captures this iteration's nItem, so each button reports its own cell.
            itemTransform.GetComponent<Button>().onClick.AddListener (delegate() {
                OnClickGridItem(nItem.gameObject);
            });

            length++;
        }
        var rt = grid.GetComponent<RectTransform>();
        // Height is the cells plus the gaps between them, e.g. 5 cells of height 200 with spacing
        // 10 give 5*200 + 10*4 = 1040.
        rt.sizeDelta = new Vector2(150f , length * imageHeight + gridSpacing * (length - 1)); 

		scrollRect.horizontalNormalizedPosition = 1;
		// Gives the scroll view a vertical fling of 3500 units per second after each rebuild.
		scrollRect.velocity = new Vector2(0, -1) * 3500;
    }

    public void OnClickGridSideItem(string name)
    {
        SoundController.PlayTapFX();
        switch(name){
        case "DressButton":
                createGrid(Constants.DressUpItemType.DRESS);
                // Requests an ad when the shared count is 0, 2, 4 and so on, so on every other
                // press of these three buttons.
                if (sideItemClickCount % 2 == 0)
                {
                    SDKManager.GetInstance().AdShowRequest_Unity(2, (int)ButtonType.B3, string.Empty);
                }
                
                sideItemClickCount++;
            break;
            case "EyesButton":
                createGrid(Constants.DressUpItemType.EYES);
                // Eyes and glasses request an ad on every press and leave the counter unchanged.
                SDKManager.GetInstance().AdShowRequest_Unity(2, (int)ButtonType.B3, string.Empty);
                break;
            case "GlassesButton":
                createGrid(Constants.DressUpItemType.GLASSES);
                SDKManager.GetInstance().AdShowRequest_Unity(2, (int)ButtonType.B3, string.Empty);
                break;
            case "HairsButton":
                createGrid(Constants.DressUpItemType.HAIRS);
                if (sideItemClickCount % 2 == 0)
                {
                    SDKManager.GetInstance().AdShowRequest_Unity(2, (int)ButtonType.B3, string.Empty);
                }
                sideItemClickCount++;
                break;
            case "ShoesButton":
                createGrid(Constants.DressUpItemType.SHOES);
                if (sideItemClickCount % 2 == 0)
                {
                    SDKManager.GetInstance().AdShowRequest_Unity(2, (int)ButtonType.B3, string.Empty);
                }
                sideItemClickCount++;
                break;
        }

        print("OnClickGridSideItem=" + sideItemClickCount);
    }

    public void OnClickGridItem(GameObject gameobject)
    {
        var dressupItem = gameobject.GetComponent<DressUpItem>();
        // A locked cell is not applied here; it is remembered so onVideoAdCompleted can unlock and
        // apply it.
        if (dressupItem.isLocked)
        {
            dressupToUnlock = dressupItem;

            Debug.Log("dressupItem.isLocked --------------> " );
            
            SDKManager.GetInstance().AdShowRequest_Unity(3, (int)ButtonType.B1, string.Empty);

        }
        else {
            // Even counts request an ad, so picks of unlocked cells alternate between requesting
            // and not.
            if (ClickTime % 2 == 0)
            {
                SDKManager.GetInstance().AdShowRequest_Unity(2, (int)ButtonType.B2, string.Empty);
            }
            ClickTime++;
            character.changeDressUpItem(dressupItem);
        }
    }

    public Sprite[] GetDressUpSprites(Constants.DressUpItemType item, bool isForcefully)
    {
        // Stays null for any category without a case below.
        Sprite[] images = null;
        // Default voice line, kept for GLASSES, which sets no line of its own.
        var audio = SoundController.SharedController().MyJewlery;
        switch (item)
        {
            case Constants.DressUpItemType.DRESS:
                images = dresses;
                audio = SoundController.SharedController().ChooseADress;
                break;
            case Constants.DressUpItemType.EYES:
                images = eyes;
                audio = SoundController.SharedController().ColorOfMyEyes;
                break;
            case Constants.DressUpItemType.GLASSES:
                images = glasses;
                break;
            case Constants.DressUpItemType.HAIRS:
                images = hairs;
                audio = SoundController.SharedController().HowMyHairLooking;
                break;
            case Constants.DressUpItemType.SHOES:
                images = shoes;
                audio = SoundController.SharedController().IWantToWearNiceShoes;
                break;
        }
        
        if(!isForcefully) 
            SoundController.PlayFX(audio);
        return images;
    }

    public bool isDressUpTypeLocked(Constants.DressUpItemType itemType, int index)
    {
        // Every cell counts as unlocked, so createGrid hides each lock icon.
        return false;
    }
    
    public void unlockDressupItemType(Constants.DressUpItemType itemType, int index)
    {
        // Stores 0 under the category name followed by the index, e.g. DRESS3 for the cell at
        // index 3.
        PlayerPrefs.SetInt(itemType.ToString() + index, 0);
    }

    public void onVideoAdCompleted()
    {
        SoundController.PlayApplauseFX(1f);
        // Needs a locked item tapped first; otherwise dressupToUnlock is null.
        unlockDressupItemType(dressupToUnlock.itemType, dressupToUnlock.itemIndex);
        // Clearing the flag lets later taps on this cell go straight to the character through
        // OnClickGridItem.
        dressupToUnlock.isLocked = false;
        var lockImage = dressupToUnlock.transform.Find("lock");
        lockImage.gameObject.SetActive(false);
        character.changeDressUpItem(dressupToUnlock);
    }

    #endregion



}
