/*
 * Handles taps on farm props. The tree spawns up to five coconuts under the shared drag-and-drop
 * item parent, and the animals and food bag play their Animation clips. The egg toggles between a
 * whole object and a broken one, with SoundManager cues on some taps.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PetShop : MonoBehaviour
{   [Header("Tree Values")]
    public GameObject coconutPrefabs;
    public Transform cocoGeneratePoint;
    private int coconutCount = 0;
    private GameObject tempCoco;
    [Header("Farm Animals")]
    public Animation horse;
    public Animation foodBag;
    public Animation[] animals;
    [Header("Egg Holder Value")]
    public GameObject egg, eggBroken;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void TreeClicked()
    {
        // coconutCount is never reset in this class, so after five taps the tree spawns nothing
        // more for the life of this component.
        if (coconutCount < 5)
        {
            coconutCount++;
            tempCoco = Instantiate(coconutPrefabs, DragAndDropCaltalia.Instance.ItemParent.transform);
            // The coconut is placed at the spawn point in world space, then tweened to local y 7
            // under its new parent.
            tempCoco.transform.position = cocoGeneratePoint.position;
            iTween.MoveTo(tempCoco, iTween.Hash("y", 7f, "time", 1.1, "easetype", iTween.EaseType.spring, "islocal", true));
        }
    }

    public void PlayAnimation(int index)
    {
        animals[index].Play();
    }

    public void HorseClicked()
    {
        // A tap on a running horse stops it silently; sound 26 plays only when the animation
        // starts.
        if (horse.isPlaying)
        {
            horse.Stop();
        }
        else
        {
            SoundManager.Instance.PlayObjectsSounds(26);

            horse.Play();
        }
    }

    public void EggClicked() {
        if (egg.activeInHierarchy) {
            egg.SetActive(false);
            eggBroken.SetActive(true);
            SoundManager.Instance.PlayObjectsSounds(39); //egg crack
        }
        else {
            egg.SetActive(true);
            eggBroken.SetActive(false);
        }
    }

    public void FoodBagClicked()
    {
        if (!foodBag.isPlaying)
        {
            SoundManager.Instance.playParticleSound();
            foodBag.Play();
        }
    }
}
