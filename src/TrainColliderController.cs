/*
 * Snapping slots for a train puzzle: the slot named Enginr accepts Engine-tagged toy engines, and
 * slots Boggi1 to Boggi3 accept TrainBox-tagged carriages. When a recognised piece arrives, the
 * slot swaps its own Image sprite, clears DragAndDropCaltalia's dragged object, makes the piece's
 * collider non-trigger and moves the piece to a fixed local position.
 */
using UnityEngine;
using UnityEngine.UI;

public class TrainColliderController : MonoBehaviour
{
    public Sprite[] Engine;
    public Sprite[] Boxes;
    /// <summary>
    /// Snap targets for each piece; the lookups use Engine[0..2], Boxes[0], [3], [4], [5] and [6],
    /// and positions[0..8], so the arrays need at least 3, 7 and 9 entries.
    /// </summary>
    public Vector2[] positions;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if(other.tag == "Engine" && name == "Enginr")
        {
            // The engine sprite index runs opposite to the toy number (ToyTrain uses Engine[2],
            // ToyTrain3 uses Engine[0]), while the positions follow the toy order 0, 1, 2.
            if(other.name == "ToyTrain")
            {
                GetComponent<Image>().sprite = Engine[2];
                DragAndDropCaltalia.Instance.draggedObject = null;
                other.isTrigger = false;
                other.gameObject.transform.localPosition = positions[0];

            }
            else if (other.name == "ToyTrain2")
            {
                GetComponent<Image>().sprite = Engine[1];
                DragAndDropCaltalia.Instance.draggedObject = null;
                other.isTrigger = false;
                other.gameObject.transform.localPosition = positions[1];
            }
            else if (other.name == "ToyTrain3")
            {
                GetComponent<Image>().sprite = Engine[0];
                DragAndDropCaltalia.Instance.draggedObject = null;
                other.isTrigger = false;
                other.gameObject.transform.localPosition = positions[2];
            }
        }
        else if(other.tag == "TrainBox")
        {
            // Any of the three carriage slots accepts any carriage; the sprite and position depend
            // only on the carriage's name, not on which Boggi slot it hit.
            if(name == "Boggi1" || name == "Boggi2"||name == "Boggi3")
            {
                // Center3 and End3 share one branch, so both show Boxes[0] and land on
                // positions[5].
                if (other.gameObject.name == "Center3" || other.gameObject.name == "End3")
                {
                    GetComponent<Image>().sprite = Boxes[0];
                    DragAndDropCaltalia.Instance.draggedObject = null;
                    other.isTrigger = false;
                    other.gameObject.transform.localPosition = positions[5];
                }
                else if (other.gameObject.name == "End2")
                {
                    GetComponent<Image>().sprite = Boxes[4];
                    DragAndDropCaltalia.Instance.draggedObject = null;
                    other.isTrigger = false;
                    other.gameObject.transform.localPosition = positions[8];
                }
                else if (other.gameObject.name == "End1")
                {
                    GetComponent<Image>().sprite = Boxes[6];
                    DragAndDropCaltalia.Instance.draggedObject = null;
                    other.isTrigger = false;
                    other.gameObject.transform.localPosition = positions[7];
                }
                else if (other.gameObject.name == "CenterYellow")
                {
                    GetComponent<Image>().sprite = Boxes[3];
                    DragAndDropCaltalia.Instance.draggedObject = null;
                    other.isTrigger = false;
                    other.gameObject.transform.localPosition = positions[4];
                }
                else if (other.gameObject.name == "CenterRed")
                {
                    GetComponent<Image>().sprite = Boxes[5];
                    DragAndDropCaltalia.Instance.draggedObject = null;
                    other.isTrigger = false;
                    other.gameObject.transform.localPosition = positions[3];
                }
                else if (other.gameObject.name == "Center1")
                {
                    // Center1 reuses Boxes[6], the same sprite as End1, but gets its own position,
                    // positions[6].
                    GetComponent<Image>().sprite = Boxes[6];
                    DragAndDropCaltalia.Instance.draggedObject = null;
                    other.isTrigger = false;
                    other.gameObject.transform.localPosition = positions[6];
                }
            }
           
        }
    }
}
