using UnityEngine;

/// <summary>
/// Sits on a draggable character; DragAndDropCaltalia takes it out of its panel while dragged.
/// </summary>
public class PlayerSittingController : MonoBehaviour
{
    public bool inPanel = true;
    public Collider2D chairCollider;

    public void ChairColliderOn()
    {
        chairCollider.enabled = true;
    }
}
