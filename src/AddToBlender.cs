using UnityEngine;

/// <summary>
/// A drink item on screen: the fruit plate, the jug, the salt or the cover. Dropped on the
/// "Blender", it hides itself and its hint, shows what it adds inside the blender and unlocks the
/// next item.
/// </summary>
public class AddToBlender : MonoBehaviour
{
    public GameObject gesture;
    public GameObject itemInBlender;
    public string nextItem;

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Blender")
        {
            if (gesture != null)
            {
                gesture.SetActive(false);
            }
            itemInBlender.SetActive(true);
            // Sent before this item deactivates itself, so the panel still receives it.
            SendMessageUpwards("EnableNextItem", nextItem);
            gameObject.SetActive(false);
        }
    }
}
