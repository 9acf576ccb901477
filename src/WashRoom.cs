/*
 * A bathroom play scene where UI buttons toggle images, audio and particles for a tub, a basin
 * with two taps, a toilet, bath toys, a vacuum and a main door. Most actions undo themselves after
 * a delay through Invoke or a coroutine. Shared fields tie the pieces together: WaterFlow links
 * the tub tap, the curtain and the particles, and the basin on/off flags and alpha fields drive
 * the fill and drain coroutines. Sounds go through SoundManager.Instance by index. Small effect
 * helpers follow: random start rotation, a camera orbit, particle self-destruction, delayed
 * emission start, spinning, and a timed stop for looped effects.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;



/// <summary>
/// Each public handler is meant to be wired to a UI Button, and each one wrapped in try/catch
/// prints the exception message instead of letting it propagate, so a missing reference only logs.
/// </summary>
public class WashRoom : MonoBehaviour
{
    //tub Items
    [Header("Tub Items")]
    public GameObject Partical;
    public Image TapWater;
    public Image TapWater2;
    /// <summary>
    /// True while the tub tap runs; the WaterFlowAnimation loop and CurtainClicked both read it.
    /// </summary>
    bool WaterFlow;
    public Image CurtainOpen, CurtainClose;


    //Basin Items
    [Header("Basin Items")]
    public Image BasinTapWater;
    public Image BasinTapWater2;
    public Image BasinWater, BasinWater2;
    public Image TowelStand, TowelStandEmpty;
    public GameObject Towel;

    //Toilet Items
    [Header("Toilet Items")]
    public Image ToiletWater;
    public Image FlushLeverOn;
    public Image FlushLeverOff;
    public Image DoorL, DoorR, OpenDoorL, OpenDoorR;
    public GameObject ToiletPaperPrefabs;
    public Transform ToiletPaperPosition;
    public BoxCollider2D ToiletSeatCollider;

    //Other Items
    [Header("Other Items")]
    public Animation Vacuum;
    public Image Frog;
    public Image Frog1;
    public Image Duck;
    public Image Duck1;
    public Image Osworld;
    public Image Osworld1;

    //For Main Door
    public GameObject openDoor;
    public GameObject CloseDoor;
    public Sprite NormalBursh, OppsoiteBursh;
    public static WashRoom _instance;

    void Start()
    {
        // Only the first WashRoom to run Start becomes the instance, and nothing here resets it,
        // so a later copy leaves the earlier one in place.
        if (_instance == null)
        {
            _instance = this;
        }
    }

    void Update()
    {

    }

    //clicked event on main door
    public void MainDoorClicked()
    {
        try
        {
            SoundManager.Instance.PlayObjectsSounds(16);
            // The door's state is read from openDoor's active flag, and both branches set the two
            // objects to opposite states.
            if (openDoor.activeInHierarchy == true)
            {
                openDoor.SetActive(false);
                CloseDoor.SetActive(true);
            }
            else
            {
                openDoor.SetActive(true);
                CloseDoor.SetActive(false);
            }
        }
        catch (System.Exception ex) { print(ex.Message); }

    }
    public void VacuumClicked()
    {
        try
        {
            SoundManager.Instance.PlayObjectsSounds(20);
            Vacuum.Play();
            // Disabling the button blocks a retrigger while the animation plays; VacuumBtnEnabled,
            // invoked by name 2 s later, stops the sound and re-enables it.
            Vacuum.GetComponentInChildren<Button>().enabled = false;
            Invoke("VacuumBtnEnabled", 2);
        }
        catch (System.Exception ex) { print(ex.Message); }
    }
    void VacuumBtnEnabled()
     {
        try
        {
            SoundManager.Instance.StopSound();
            Vacuum.GetComponentInChildren<Button>().enabled = true;
        }
        catch (System.Exception ex) { print(ex.Message); }
    }


    public void TowelClicked()
    {
        try
        {
            SoundManager.Instance.playClick();
            // Taking the towel is one-way: no method here turns TowelStand back on.
            TowelStandEmpty.enabled = true;
            TowelStand.enabled = false;
            Towel.SetActive(true);
        }
        catch (System.Exception ex) { print(ex.Message); }
    }
    public void LotionClicked()
    {
        SoundManager.Instance.PlayObjectsSounds(31);
    }

    //Clicked Event On Tub Tap Water
    public void TubTapClicked()
    {
        try
        {
            if (WaterFlow == true)
            {
                WaterFlow = false;
                // Stopping the running WaterFlowAnimation here keeps a quick off and on from
                // leaving it to flicker beside the new one.
                StopCoroutine("WaterFlowAnimation");
                TapWater.enabled = false;
                TapWater2.enabled = false;
                Partical.SetActive(false);
                TapWater2.GetComponent<AudioSource>().Stop();
            }
            else
            {
                WaterFlow = true;
                // The tap starts with both images visible; after 0.2 s the coroutine hides
                // TapWater, then alternates the two every 0.2 s.
                StartCoroutine("WaterFlowAnimation");
                TapWater.enabled = true;
                TapWater2.enabled = true;
                Partical.SetActive(true);
                TapWater2.GetComponent<AudioSource>().Play();
            }
        }
        catch(System.Exception ex) { print(ex.Message); }
    }
    /// <summary>
    /// Swaps the two tap images every 0.2 s while WaterFlow is true; turning the tap off stops it.
    /// </summary>
    IEnumerator WaterFlowAnimation()
    {
        // WaterFlow is only tested after both halves of a cycle, so the off branch of
        // TubTapClicked stops the coroutine directly; if the loop ends by itself, both images are
        // hidden.
        while (WaterFlow)
        {
            yield return new WaitForSeconds(0.2f);
            TapWater.enabled = false;
            TapWater2.enabled = true;

            yield return new WaitForSeconds(0.2f);
            TapWater.enabled = true;
            TapWater2.enabled = false;


        }
        TapWater.enabled = false;
        TapWater2.enabled = false;
    }

    //Curtain
    public void CurtainClicked()
    {
        try
        {
            SoundManager.Instance.PlayObjectsSounds(13);
            // Closing the curtain always hides the particles, while opening shows them only if the
            // tap is still running.
            if (CurtainOpen.enabled == true)
            {
                CurtainOpen.enabled = false;
                CurtainClose.enabled = true;
                Partical.SetActive(false);
            }
            else
            {
                CurtainOpen.enabled = true;
                CurtainClose.enabled = false;
                Partical.SetActive(WaterFlow);
            }
        }
        catch (System.Exception ex) { print(ex.Message); }
    }

    //Clicked Event On BasinTapWater
    bool waterOn, waterOff, water2_On, water2_Off;
    /// <summary>
    /// The on/off flags of each tap are always set as opposites by BasinTapClicked, and the alpha
    /// values persist between runs, so a drain starts from whatever level the fill reached.
    /// </summary>
    float _waterColor, _waterColor2;
    /// <summary>
    /// _tempTap selects tap 1 or 2; any other value does nothing.
    /// </summary>
    public void BasinTapClicked(int _tempTap)
    {
        try
        {
            if (_tempTap == 1)
            {
                if (BasinTapWater.enabled == true)
                {
                    BasinTapWater.enabled = false;
                    waterOn = false;
                    waterOff = true;
                    // The fill still running would drain beside this one, so it is stopped first.
                    StopCoroutine("BasinWaterFlowAnim");
                    // With waterOn false and waterOff true, the restarted coroutine skips its fill
                    // loop and runs only the drain.
                    StartCoroutine("BasinWaterFlowAnim");
                    BasinTapWater.GetComponent<AudioSource>().Stop();
                }
                else
                {
                    BasinTapWater.enabled = true;
                    waterOn = true;
                    waterOff = false;
                    // Unlike the off branch, no coroutine is stopped before this start.
                    StartCoroutine("BasinWaterFlowAnim");
                    BasinTapWater.GetComponent<AudioSource>().Play();
                }
            }
            else if (_tempTap == 2)
            {
                if (BasinTapWater2.enabled == true)
                {
                    BasinTapWater2.enabled = false;
                    BasinTapWater2.GetComponent<AudioSource>().Stop();
                    water2_On = false;
                    water2_Off = true;
                    StopCoroutine("BasinWater2FlowAnim");
                    StartCoroutine("BasinWater2FlowAnim");
                }
                else
                {
                    BasinTapWater2.enabled = true;
                    BasinTapWater2.GetComponent<AudioSource>().Play();
                    water2_On = true;
                    water2_Off = false;
                    StartCoroutine("BasinWater2FlowAnim");
                }
            }
        }
        catch (System.Exception ex) { print(ex.Message); }
    }


    /// <summary>
    /// Each fill step adds 0.1, waits 0.2 s, then applies the alpha; from 0 it reaches about 1
    /// after ten steps, about 2 s. The loop ends at full alpha or once waterOn is false, after
    /// which the drain loop runs while waterOff is true.
    /// </summary>
    IEnumerator BasinWaterFlowAnim()
    {
        while (waterOn == true)
        {
            if (_waterColor < 1)
            {
                _waterColor = _waterColor + 0.1f;
                yield return new WaitForSeconds(0.2f);
                BasinWater.color = new Vector4(1, 1, 1, _waterColor);
            }
            else
                break;
        }
        // Draining mirrors filling: from 1 it lowers alpha by 0.1 every 0.2 s until it is no
        // longer above 0.
        while (waterOff == true)
        {
            if (_waterColor > 0)
            {
                _waterColor = _waterColor - 0.1f;
                yield return new WaitForSeconds(0.2f);
                BasinWater.color = new Vector4(1, 1, 1, _waterColor);
            }
            else
                break;
        }
    }
    /// <summary>
    /// Identical fill and drain logic for the second basin, driven by water2_On, water2_Off and
    /// _waterColor2.
    /// </summary>
    IEnumerator BasinWater2FlowAnim()
    {
        while (water2_On == true)
        {
            if (_waterColor2 < 1)
            {
                _waterColor2 = _waterColor2 + 0.1f;
                yield return new WaitForSeconds(0.2f);
                BasinWater2.color = new Vector4(1, 1, 1, _waterColor2);
            }
            else
                break;
        }
        while (water2_Off == true)
        {
            if (_waterColor2 > 0)
            {
                _waterColor2 = _waterColor2 - 0.1f;
                yield return new WaitForSeconds(0.2f);
                BasinWater2.color = new Vector4(1, 1, 1, _waterColor2);
            }
            else
                break;
        }
    }
    //Toys In Tub Clicked Event
    public void ToysClicked(int _tempToy)
    {
        try
        {
            if (_tempToy == 1)
            {
                SoundManager.Instance.PlayObjectsSounds(30);
                Frog.enabled = false;
                Frog1.enabled = true;
                Invoke("FrogEnabled", 1f);
            }
            else if (_tempToy == 2)
            {
                SoundManager.Instance.PlayObjectsSounds(29);
                Duck.enabled = false;
                Duck1.enabled = true;
                Invoke("DuckEnabled", 1f);
            }
            else if (_tempToy == 3)
            {
                SoundManager.Instance.PlayObjectsSounds(29);
                Osworld.enabled = false;
                Osworld1.enabled = true;
                Invoke("OsworldEnabled", 1f);
            }
        }
        catch (System.Exception ex) { print(ex.Message); }
    }
    /// <summary>
    /// Invoke finds these restore methods by their string names, so renaming one stops the restore
    /// without any compile error.
    /// </summary>
    void FrogEnabled()
    {
        Frog.enabled = true;
        Frog1.enabled = false;
    }
    void DuckEnabled()
    {
        Duck.enabled = true;
        Duck1.enabled = false;
    }
    void OsworldEnabled()
    {
        Osworld.enabled = true;
        Osworld1.enabled = false;
    }

    //clicked event On toilet door
    public void ToiletDoorClicked()
    {
        try
        {
            SoundManager.Instance.PlayObjectsSounds(16);
            if (DoorL.enabled == true)
            {
                DoorL.enabled = false;
                DoorR.enabled = false;
                OpenDoorL.enabled = true;
                OpenDoorR.enabled = true;

                // The seat collider exists only while the door is open, so the seat can be
                // interacted with only then.
                ToiletSeatCollider.gameObject.SetActive(true);
            }
            else
            {
                DoorL.enabled = true;
                DoorR.enabled = true;
                OpenDoorL.enabled = false;
                OpenDoorR.enabled = false;

                ToiletSeatCollider.gameObject.SetActive(false);
            }
        }
        catch (System.Exception ex) { print(ex.Message); }
    }
    //clicked event On flush
    public void Flush()
    {
        try
        {
            // Lever and water images show for one second, after which FlushEnbaled restores the
            // resting images.
            FlushLeverOff.enabled = false;
            FlushLeverOn.enabled = true;
            ToiletWater.enabled = true;
            SoundManager.Instance.PlayObjectsSounds(9);
            Invoke("FlushEnbaled", 1f);
        }
        catch (System.Exception ex) { print(ex.Message); }
    }
    void FlushEnbaled()
    {
        FlushLeverOff.enabled = true;
        FlushLeverOn.enabled = false;
        ToiletWater.enabled = false;
    }
    //event upon changing the toilet paper
    int Count; GameObject _tempPaper;
    public void ToiletRollerClicked()
    {
        try
        {
            SoundManager.Instance.PlayObjectsSounds(24);
            if (Count < 5)
            {
                // Parenting to ToiletPaperPosition and zeroing the local position puts each new
                // roll exactly at that anchor.
                _tempPaper = Instantiate(ToiletPaperPrefabs, ToiletPaperPosition);
                _tempPaper.transform.localPosition = Vector3.zero;
                Count += 1;
            }
        }
        catch (System.Exception ex) { print(ex.Message); }
    }
}




//For Demo Only
public class CFX_Demo_RandomDir : MonoBehaviour
{
    public Vector3 min = new Vector3(0, 0, 0);
    /// <summary>
    /// Each axis of the Euler angles is drawn between min and max; with the defaults only the yaw
    /// varies, from 0 to 360 degrees.
    /// </summary>
    public Vector3 max = new Vector3(0, 360, 0);

    void Awake()
    {
        transform.eulerAngles = new Vector3(Random.Range(min.x, max.x), Random.Range(min.y, max.y), Random.Range(min.z, max.z));
    }
}
public class CFX_Demo_RotateCamera : MonoBehaviour
{
    /// <summary>
    /// Static, so a single flag pauses or resumes every camera using this component.
    /// </summary>
    public static bool rotating = true;
    public Transform rotationCenter;
    public float speed = 30;

    void Update()
    {
        if (rotating)
        {
            // Orbits rotationCenter around the world up axis at speed degrees per second; at 30, a
            // full circle takes 12 s.
            transform.RotateAround(rotationCenter.position, Vector3.up, speed * Time.deltaTime);
        }
    }
}


[RequireComponent(typeof(ParticleSystem))]
public class CFX_AutoDestructShuriken : MonoBehaviour
{
    /// <summary>
    /// True deactivates the object so it can be reused, and OnEnable then restarts the check; false
    /// destroys it.
    /// </summary>
    public bool OnlyDeactivate;

    void OnEnable()
    {
        StartCoroutine("CheckIfAlive");
    }

    IEnumerator CheckIfAlive()
    {
        while (true)
        {
            // Polls every half second; IsAlive(true) also counts child particle systems, so the
            // object goes only when all have finished.
            yield return new WaitForSeconds(0.5f);
            if (!GetComponent<ParticleSystem>().IsAlive(true))
            {
                if (OnlyDeactivate)
                {
                    gameObject.SetActive(false);
                }
                else
                    Destroy(gameObject);
                break;
            }
        }
    }
}



public class CFX_AutodestructWhenNoChildren : MonoBehaviour
{
    void Update()
    {
        // Checked every frame, so the object is destroyed on the first frame it has no children
        // left.
        if (transform.childCount == 0)
            Destroy(gameObject);
    }
}



public class CFX_InspectorHelp : MonoBehaviour
{
    public bool Locked;
    public string Title;
    public string HelpText;
    public int MsgType;

    /// <summary>
    /// Exposed as an inspector context menu item that clears Locked.
    /// </summary>
    [ContextMenu("Unlock editing")]
    void Unlock()
    {
        Locked = false;
    }
}


public class CFX_ShurikenThreadFix : MonoBehaviour
{
    private ParticleSystem[] systems;

    void OnEnable()
    {
        // Every child particle system has emission turned off when the object is enabled and
        // turned on again one frame later.
        systems = GetComponentsInChildren<ParticleSystem>();
        foreach (var curSys in systems)
        {
            curSys.enableEmission = false;
        }
        StartCoroutine("WaitFrame");
    }

    IEnumerator WaitFrame()
    {
        yield return null;
        foreach (var curSys in systems)
        {
            curSys.enableEmission = true;
            // Play(true) also starts each system's children.
            curSys.Play(true);
        }
    }
}



public class CFX2_AutoRotate : MonoBehaviour
{
    /// <summary>
    /// Degrees per second on each axis, scaled by frame time, so the spin rate does not depend on
    /// frame rate.
    /// </summary>
    public Vector3 speed = new Vector3(0, 40, 0);

    void Update()
    {
        transform.Rotate(speed * Time.deltaTime);
    }
}

[RequireComponent(typeof(ParticleSystem))]
public class CFX_AutoStopLoopedEffect : MonoBehaviour
{
    public float effectDuration = 2.5f;

    /// <summary>
    /// Time left before stopping, reset on every enable; once it reaches zero, Update does nothing
    /// until the object is enabled again.
    /// </summary>
    float d;

    void OnEnable()
    {
        d = effectDuration;
    }

    void Update()
    {
        if (d > 0)
        {
            d -= Time.deltaTime;
            if (d <= 0)
            {
                // Stop(true) also stops child systems, and any CFX_Demo_Translate on the same
                // object is disabled along with it.
                GetComponent<ParticleSystem>().Stop(true);
                CFX_Demo_Translate translate = gameObject.GetComponent<CFX_Demo_Translate>();
                if (translate != null)
                    translate.enabled = false;
            }
        }
    }
}
