using UnityEngine;

/// <summary>
/// An item of the drink's fruit picker. A locked item stays locked until SaveData has stored "True"
/// under its key.
/// </summary>
public class BaseItem
{
    public string itemId;
    public string itemName;
    public string imageName;
    public bool isAvailable;
    public bool isSelected;
    public float price;
    public bool isLocked;

    public BaseItem(string itemId, string itemName, string imageName, bool isAvailable, bool isSelected, float price, bool isLocked)
    {
        this.itemId = itemId;
        this.itemName = itemName;
        this.imageName = imageName;
        this.isAvailable = isAvailable;
        this.isSelected = isSelected;
        this.price = price;
        this.isLocked = isLocked;
    }

    public void SaveData()
    {
        DataProvider.SaveDataToPrefs(itemName, imageName);
    }

    /// <summary>
    /// True while the item is locked: it is a locked item and its key does not hold "True".
    /// </summary>
    public bool ValidateItem()
    {
        return isLocked && PlayerPrefs.GetString(itemName + "_" + imageName) != "True";
    }
}
