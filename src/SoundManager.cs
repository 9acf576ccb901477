/*
 * A single sound player that persists across scenes: Awake keeps the first instance as Instance
 * and destroys later copies, and Start takes the AudioSource on this object. Every play method
 * sets that one source's clip and plays it, so a new sound cuts off whatever was playing. A clip
 * is chosen by a random pick from a pool, by a caller's index, by a fixed numeric code or by a
 * rotating piano index. StopSound ends playback and clears the clip.
 */
using UnityEngine;
using UnityEngine.UI;

public class SoundManager : MonoBehaviour

{
    /// <summary>
    /// Pools that the random and indexed play methods pick from; a pool used for random picks needs
    /// at least one clip, since Random.Range(0, 0) returns 0 and indexing an empty array throws.
    /// </summary>
    public AudioClip[] clickSound;
    public AudioClip[] PianoClickes;
    public AudioClip[] Numbers;
    public AudioClip[] BabySounds;
    public AudioClip[] BabyLaughing;
    public AudioClip[] DragonsRoar;
    public AudioClip[] particleSounds;
    public AudioClip[] Robot;
    public AudioClip[] Abc;
    /// <summary>
    /// The one output shared by all play methods; it is assigned in Start, so the play methods rely
    /// on Start having run.
    /// </summary>
    AudioSource Controller;

    /// <summary>
    /// Set only by the first SoundManager to wake; other scripts call through it, for example
    /// SoundManager.Instance.PlayLaughSounds().
    /// </summary>
    public static SoundManager Instance { get; private set; }

    /// <summary>
    /// Single clips chosen by numeric code in PlayObjectsSounds; the field order here does not
    /// match the codes (printer is code 3, Lamp is code 2).
    /// </summary>
    public AudioClip TelePhone;
    public AudioClip printer;
    public AudioClip Lamp;
    public AudioClip CoffeePour;
    public AudioClip flush;
    public AudioClip Cabin;
    public AudioClip Curtain;
    public AudioClip Door;
    public AudioClip Drink;
    public AudioClip Eat;
    public AudioClip VacumeCleaner;
    public AudioClip Token;
    public AudioClip SelectItem;
    public AudioClip paintingSound;
    public AudioClip TissueOut;
    public AudioClip TvClicked;
    public AudioClip Horse;
    public AudioClip trainHorn;
    public AudioClip Ouch;
    public AudioClip Toy;
    public AudioClip ToyFrog;
    public AudioClip WaterDropSound;
    public AudioClip BedToys;
    public AudioClip Celebration;
    public AudioClip LiftDoor;
    public AudioClip Ball1;
    public AudioClip Ball2;
    public AudioClip CoconutFalling;
    public AudioClip SandInBucket;
    public AudioClip SandOutFromBucket;
    public AudioClip BeachCrap;
    public AudioClip Octopus;
    public AudioClip Umberallah;
    public AudioClip EgyptAnimal;
    public AudioClip CampOpening;
    public AudioClip AirPump;
    public AudioClip FishingRod;
    public AudioClip EggCrack;
    public AudioClip EggBroken;
    public AudioClip WallBell;
    public AudioClip PhotoClick;
    public AudioClip CashMachineBtn;
    public AudioClip MachineSound;
    public AudioClip noCash;
    public AudioClip noCashAvailable;
    public AudioClip takeYourCash;
    public AudioClip OvenMachine;
    public AudioClip OvenBtn;



    /// <summary>
    /// Next PianoClickes index to play; it starts at 0 and wraps.
    /// </summary>
    private int tempPianoIndex;
    /// <summary>
    /// Last random pick, overwritten by each Baby, Laugh, Dragon or Robot call.
    /// </summary>
    private int tempNumber;
    private void Awake()
    {
        // A second SoundManager, such as one placed in a scene loaded later, finds Instance
        // already set and destroys its own GameObject, so the first one and its AudioSource stay
        // in use.
        if (Instance == null)
        {
            Instance = this;
            // Keeps this object alive across SceneManager.LoadScene calls.
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            Destroy(gameObject);
        }
    }
    // Start is called before the first frame update
    void Start()
    {
        Controller = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void playClick()
    {
        // Random.Range with int arguments excludes the upper bound, so with 4 clips _temp is 0 to
        // 3.
        int _temp = UnityEngine.Random.Range(0, clickSound.Length);
        Controller.clip = clickSound[_temp];
        Controller.Play();
    }

    public void playParticleSound()
    {
        int _temp = UnityEngine.Random.Range(0, particleSounds.Length);
        Controller.clip = particleSounds[_temp];
        Controller.Play();
    }

    /// <summary>
    /// Maps a fixed code from 1 to 48 to one named clip. The codes are part of the callers'
    /// contract; for example, Train passes 27 for trainHorn, so renumbering a case changes what
    /// those callers hear.
    /// </summary>
    public void PlayObjectsSounds(int ObjIndex)
    {
       
        switch (ObjIndex)
        {
            case 1:
                Controller.clip = TelePhone;
                Controller.Play();
                break;
            case 2:
                Controller.clip = Lamp;
                Controller.Play();
                break;
            case 3:
                Controller.clip = printer;
                Controller.Play();
                break;
            case 4:
                Controller.clip = CoconutFalling;
                Controller.Play();
                break;
            case 5:
                Controller.clip = CoffeePour;
                Controller.Play();
                break;
            case 6:
                Controller.clip = SandInBucket;
                Controller.Play();
                break;
            case 7:
                Controller.clip = SandOutFromBucket;
                Controller.Play();
                break;
            case 8:
                Controller.clip = BeachCrap;
                Controller.Play();
                break;
            case 9:
                Controller.clip = flush;
                Controller.Play();
                break;
            case 10:
                Controller.clip = Cabin;
                Controller.Play();
                break;
            case 11:
                Controller.clip = Ball1;
                Controller.Play();
                break;
            case 12:
                Controller.clip = Ball2;
                Controller.Play();
                break;
            case 13:
                Controller.clip = Curtain;
                Controller.Play();
                break;
            case 14:
                Controller.clip = Eat;
                Controller.Play();
                break;
            case 15:
                Controller.clip = Drink;
                Controller.Play();
                break;
            case 16:
                Controller.clip = Door;
                Controller.Play();
                break;
            case 17:
                Controller.clip = Octopus;
                Controller.Play();
                break;
            case 18:
                Controller.clip = Umberallah;
                Controller.Play();
                break;
            case 19:
                Controller.clip = EgyptAnimal;
                Controller.Play();
                break;
            case 20:
                Controller.clip = VacumeCleaner;
                Controller.Play();
                break;
            case 21:
                Controller.clip = Token;
                Controller.Play();
                break;
            case 22:
                Controller.clip = SelectItem;
                Controller.Play();
                break;
            case 23:
                Controller.clip = paintingSound;
                Controller.Play();
                break;
            case 24:
                Controller.clip = TissueOut;
                Controller.Play();
                break;
            case 25:
                Controller.clip = TvClicked;
                Controller.Play();
                break;
            case 26:
                Controller.clip = Horse;
                Controller.Play();
                break;
            case 27:
                Controller.clip = trainHorn;
                Controller.Play();
                break;
            case 28:
                Controller.clip = Ouch;
                Controller.Play();
                break;
            case 29:
                Controller.clip = Toy;
                Controller.Play();
                break;
            case 30:
                Controller.clip = ToyFrog;
                Controller.Play();
                break;
            case 31:
                Controller.clip = WaterDropSound;
                Controller.Play();
                break;
            case 32:
                Controller.clip = BedToys;
                Controller.Play();
                break;
            case 33:
                Controller.clip = Celebration;
                Controller.Play();
                break;
            case 34:
                Controller.clip = LiftDoor;
                Controller.Play();
                break;
            case 35:
                Controller.clip = CampOpening;
                Controller.Play();
                break;
            case 36:
                Controller.clip = AirPump;
                Controller.Play();
                break;
            case 37:
                Controller.clip = FishingRod;
                Controller.Play();
                break;
            case 38:
                Controller.clip = EggCrack;
                Controller.Play();
                break;
            case 39:
                Controller.clip = EggBroken;
                Controller.Play();
                break;
            case 40:
                Controller.clip = WallBell;
                Controller.Play();
                break;

            // Codes 41 to 48 cover the later clips; a new clip needs a new number after 48 so that
            // existing codes keep their meaning.
            case 41:
                Controller.clip = PhotoClick;
                Controller.Play();
                break;
            case 42:
                Controller.clip = CashMachineBtn;
                Controller.Play();
                break;
            case 43:
                Controller.clip = MachineSound;
                Controller.Play();
                break;
            case 44:
                Controller.clip = noCash;
                Controller.Play();
                break;
            case 45:
                Controller.clip = noCashAvailable;
                Controller.Play();
                break;
            case 46:
                Controller.clip = takeYourCash;
                Controller.Play();
                break;
            case 47:
                Controller.clip = OvenMachine;
                Controller.Play();
                break;
            case 48:
                Controller.clip = OvenBtn;
                Controller.Play();
                break;

            // Unknown codes, including 0 and negatives, do nothing: the previous clip is neither
            // replaced nor stopped.
            default:
                break;
        }
    }
    /// <summary>
    /// Plays the notes in array order and wraps around: with 3 clips, successive calls play 0, 1,
    /// 2, 0, 1. The index advances after playing, so the first call plays element 0.
    /// </summary>
    public void PlayPiano()
    {
        Controller.clip = PianoClickes[tempPianoIndex];
        Controller.Play();
        // Length - 1 is the last valid index; reaching it resets the index to 0 instead of
        // stepping past the end.
        if(tempPianoIndex < PianoClickes.Length - 1)
        {
            tempPianoIndex ++;
        }
        else
        {
            tempPianoIndex = 0;
        }
        
    }
    /// <summary>
    /// number is 1-based: NumbersClicked(1) plays Numbers[0], so valid input runs from 1 to
    /// Numbers.Length.
    /// </summary>
    public void NumbersClicked(int number)
    {
        Controller.clip = Numbers[number - 1];
        Controller.Play();
    }

    /// <summary>
    /// Unlike NumbersClicked, number is used directly as a 0-based index: playAbc(0) plays Abc[0].
    /// </summary>
    public void playAbc(int number)
    {
        Controller.clip = Abc[number];
        Controller.Play();
    }

    /// <summary>
    /// Picks uniformly from BabySounds, so the same clip may repeat on consecutive calls.
    /// </summary>
    public void PlayBabySounds()
    {
        tempNumber = UnityEngine.Random.Range(0, BabySounds.Length);
        Controller.clip = BabySounds[tempNumber];
        Controller.Play();
    }

    /// <summary>
    /// Called by SlideController when a Character-tagged object reaches a slide.
    /// </summary>
    public void PlayLaughSounds()
    {
        tempNumber = UnityEngine.Random.Range(0, BabyLaughing.Length);
        Controller.clip = BabyLaughing[tempNumber];
        Controller.Play();
    }

    public void PlayDragonRoar()
    {
        tempNumber = UnityEngine.Random.Range(0, DragonsRoar.Length);
        Controller.clip = DragonsRoar[tempNumber];
        Controller.Play();
    }

    public void PlayRobot()
    {
        tempNumber = UnityEngine.Random.Range(0, Robot.Length);
        Controller.clip = Robot[tempNumber];
        Controller.Play();
    }
    /// <summary>
    /// Clearing clip after Stop leaves the source with no clip until the next play method assigns
    /// one.
    /// </summary>
    public void StopSound()
    {
        Controller.Stop();
        Controller.clip = null;
    }
}
