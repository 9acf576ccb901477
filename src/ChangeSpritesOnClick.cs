using UnityEngine;

/// <summary>
/// Holds an item's second look; the band oven gives it to the item once baked.
/// </summary>
public class ChangeSpritesOnClick : MonoBehaviour
{
    public Sprite Image2;
}
