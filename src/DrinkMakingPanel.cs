/*
 * Runs the drink-making activity as a sequence of table items enabled one at a time by
 * EnableNextItem. Clicking a table item shows the screen item whose index is the item's name; item
 * 0 also opens the fruit picker. Picking a fruit stores its name in GameManager.fruitName and
 * makes the plate draggable. The machine button blends for five seconds, tinting the shake with
 * the colour at the fruit's index, and then shows Next, which opens the drinking scene. RewardUser
 * saves every fruit and refreshes the grid's lock markers.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

public class DrinkMakingPanel : BasePanel
{

    Dictionary<string, BaseItem> itemsToUnlock;
    public GameObject[] screenItems;
    public GameObject[] tableItems;
    public GameObject nextButton;
    public GameObject fruitItemPanel;
    public UITexture fruitTexture;
    public GameObject[] fruitsInGrid;
    public GameObject plateGesture;
    public GameObject coverGesture;
    public GameObject machineButton;
    public GameObject machineButtonGesture;
    public GameObject milk;
    public Sprite milkFirstFrame;
    public GameObject machineLight;
    public TweenAlpha fruit;
    public TweenAlpha salt;
    public Color[] ShakeColors;
    public TweenColor Shake;


    void Start()
    {

        AdManager.bannerViewtop.Hide();
        NGUITools.Broadcast("ShowBannerAdAtTop");
        EnableNextItem("Fruit");
        // OnClickMachineButton parses this value, so after this reset a fruit has to be picked
        // before the machine runs.
        GameManager.Instance.fruitName = null;
        // A rewarded video unlocks every fruit through RewardUser.
        itemsToUnlock = GameManager.Instance.fruitsDictionary;
        InitializeFruitArray();

    }

    /// <summary>
    /// fruitsInGrid must be in the same order as the keys of fruitsDictionary and hold at least as
    /// many cells. Child 0 is hidden for entries failing ValidateItem.
    /// </summary>
    public void InitializeFruitArray() {
        int i = 0;
        foreach (String key in GameManager.Instance.fruitsDictionary.Keys)
        {
            if (!GameManager.Instance.fruitsDictionary[key].ValidateItem())
            {
                fruitsInGrid[i].transform.GetChild(0).gameObject.SetActive(false);
            }
            i++;

        }
    }


    void EnableNextItem(string itemName)
    {
        // Every table item first loses its collider and scale tween. The Cover and MachineButton
        // branches then enable other parts, and a name with no branch leaves all table items
        // inert.
        foreach (GameObject item in tableItems)
        {
            item.GetComponent<BoxCollider>().enabled = false;
            item.GetComponent<TweenScale>().enabled = false;
        }
        if (itemName == "Fruit")
        {
            tableItems[0].GetComponent<TweenScale>().enabled = true;
            tableItems[0].GetComponent<BoxCollider>().enabled = true;
        }
        else if (itemName == "Jug")
        {

            tableItems[1].GetComponent<TweenScale>().enabled = true;
            tableItems[1].GetComponent<BoxCollider>().enabled = true;
        }

        else if (itemName == "Salt")
        {

            tableItems[2].GetComponent<TweenScale>().enabled = true;
            tableItems[2].GetComponent<BoxCollider>().enabled = true;
        }
        else if (itemName == "Cover")
        {
            coverGesture.SetActive(true);
            tableItems[3].GetComponent<UIDragObject>().enabled = true;
            tableItems[3].GetComponent<BoxCollider>().enabled = true;
        }
        else if (itemName == "MachineButton")
        {
            machineButton.GetComponent<BoxCollider>().enabled = true;
            machineButtonGesture.SetActive(true);
        }
        else if (itemName == "Next")
        {
            nextButton.SetActive(true);
        }
    }
    public void ClickOnTableItem(GameObject Item) {
        SoundManager.Instance.PlayButton1Sound();
        // The item's GameObject name must be an integer index into screenItems: an item named 2
        // shows screenItems[2]. A non-numeric name throws FormatException.
        int val = int.Parse(Item.name);
        screenItems[val].SetActive(true);
        if (val == 0)
        {
            fruitItemPanel.SetActive(true);
            fruitItemPanel.GetComponent<TweenPosition>().PlayForward();
        }
        // Disabling the collider stops the same item from being clicked again.
        Item.GetComponent<BoxCollider>().enabled = false;

    }
    public void fruitItemClick(string subItem) {
        SoundManager.Instance.PlayButton1Sound();
        // The fruit name is later used as a number. For example, a sub-item of 3 loads Fruits/3
        // here, picks ShakeColors[3] in the blender, and loads GlassFruit/3 in DrinkingPanel.
        GameManager.Instance.fruitName = subItem;
        fruitTexture.mainTexture = Resources.Load<Texture>("Fruits/" + subItem);
        fruitTexture.MakePixelPerfect();
        screenItems[0].GetComponent<BoxCollider>().enabled = true;
        screenItems[0].GetComponent<UIDragObject>().enabled = true;
        plateGesture.SetActive(true);

    
    }

    public void OnNextButtonClick() {
        // Unlike the other Next buttons, this one shows no ad and sets no played flag;
        // DrinkingPanel does both for this activity.
        SoundManager.Instance.PlayButtonSound();
        GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.DrinkingScene);
    }

    public void OnClickMachineButton() {
        // The collider goes off first, so repeated taps cannot restart the blend while it runs.
        machineButton.GetComponent<BoxCollider>().enabled = false;
        SoundManager.Instance.PlayBlenderSound();
        machineButtonGesture.SetActive(false);
        machineLight.SetActive(true);
        machineButton.GetComponent<TweenRotation>().PlayForward();
        milk.gameObject.GetComponent<UI2DSpriteAnimation>().enabled = true;
        fruit.PlayForward();
        salt.PlayForward();
        // int.Parse throws if no fruit was picked, since Start sets fruitName to null. ShakeColors
        // needs an entry for every fruit index.
        int fruitIndex = int.Parse(GameManager.Instance.fruitName);
        Shake.to = ShakeColors[fruitIndex];
        Shake.PlayForward();
        // StopShaking is found by name after 5 seconds and turns off each effect started above.
        Invoke("StopShaking",5f);

    }

    void StopShaking()
    {
        SoundManager.Instance.StopInGameLoop();
        machineButton.GetComponent<TweenRotation>().PlayReverse();
        machineLight.SetActive(false);
        milk.gameObject.GetComponent<UI2DSpriteAnimation>().enabled = false;
        // Putting back the first frame leaves the milk sprite at its starting image once the
        // animation is disabled.
        milk.gameObject.GetComponent<UI2DSprite>().sprite2D = milkFirstFrame;
        EnableNextItem("Next");
          
    }


    public void RewardUser() {
        foreach (String key in itemsToUnlock.Keys)
        {
            itemsToUnlock[key].SaveData();

        }


        // Re-runs the grid check after the data is saved.
        InitializeFruitArray();
    }
}
