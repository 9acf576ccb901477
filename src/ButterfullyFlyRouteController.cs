using UnityEngine;
using UnityEngine.UI;

public class ButterfullyFlyRouteController : MonoBehaviour
{

    public Animator myAnim;
    public Button myBtn;
    public Button myBtn2;
    private AudioSource _myaudio;
    // Start is called before the first frame update
    void Start()
    {
        _myaudio = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
       
    }

    /// <summary>
    /// Both buttons stay disabled while the flight plays, until DisableAnimator restores them.
    /// </summary>
    public void ButterFlyClicked()
    {
        myAnim.enabled = true;
        myBtn.enabled = false;
        myBtn2.enabled = false;
        _myaudio.Play();
    }

    void DisableAnimator()
    {
        myAnim.enabled = false;
        myBtn.enabled = true;
        myBtn2.enabled = true;
        _myaudio.Stop();
    }
}
