/*
 * Opens and closes a character picker behind one animated icon and shows one of three character
 * panels at a time. Each icon tap swaps the icon's sprite with that of its third child, sets the
 * Open or Close animator flag, and locks the icon button until DefualtStateOfAnim clears both
 * flags 0.9 s later. Opening enables the character buttons; closing disables them and hides every
 * panel.
 */
using UnityEngine;
using UnityEngine.UI;
public class ChacterPopupController : MonoBehaviour
{
    [Header("Cheracters Icon")]
    public Animator Icon;
    public GameObject ChildPanel;
    public GameObject AdultPanel;
    public GameObject ParentsPanel;
    public Button[] CharButtons;
    /// <summary>
    /// True means the next tap opens; flipped after every tap.
    /// </summary>
    bool Isopen = true;
    // Start is called before the first frame update
    void Start()
    {
        ChildPanel.SetActive(false);
        AdultPanel.SetActive(false);
        ParentsPanel.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void OpenSelectingOfCheracters()
    {
        if (Isopen)
        {
            // Swapping rather than assigning lets open and close share the same steps: two taps
            // put both sprites back where they started.
            Sprite tempsprite = Icon.GetComponent<Image>().sprite;
            Icon.GetComponent<Image>().sprite= Icon.transform.GetChild(2).GetComponent<Image>().sprite;
            Icon.transform.GetChild(2).GetComponent<Image>().sprite = tempsprite;
            Icon.SetBool("Open", true);
            ButtonControll(true);
        }
        if (!Isopen)
        {
            Sprite tempsprite = Icon.GetComponent<Image>().sprite;
            Icon.GetComponent<Image>().sprite = Icon.transform.GetChild(2).GetComponent<Image>().sprite;
            Icon.transform.GetChild(2).GetComponent<Image>().sprite = tempsprite;
            Icon.SetBool("Close", true);
            DisableAllPanel();
        }
        Isopen = !Isopen;
        // Called by name through Invoke; until it runs the icon is non-interactable, so taps
        // during the 0.9 s animation do nothing.
        Invoke("DefualtStateOfAnim", 0.9f);
        Icon.GetComponent<Button>().interactable = false;
    }
    void DefualtStateOfAnim()
    {
        Icon.SetBool("Open", false);
        Icon.SetBool("Close", false);
        Icon.GetComponent<Button>().interactable = true;
    }
    /// <summary>
    /// Each of the three activators shows its own panel and hides the other two.
    /// </summary>
    public void ChildPanelActivate()
    {
        ChildPanel.SetActive(true);
        AdultPanel.SetActive(false);
        ParentsPanel.SetActive(false);
    }
    public void AdultPanelActivate()
    {
        ChildPanel.SetActive(false);
        AdultPanel.SetActive(true);
        ParentsPanel.SetActive(false);

    }
    public void ParentPanelActivate()
    {
        ChildPanel.SetActive(false);
        AdultPanel.SetActive(false);
        ParentsPanel.SetActive(true);
    }

    void DisableAllPanel()
    {
        ButtonControll(false);
        ChildPanel.SetActive(false);
        AdultPanel.SetActive(false);
        ParentsPanel.SetActive(false);
    }
    /// <summary>
    /// Sets the Button component's enabled flag on every entry of CharButtons.
    /// </summary>
    void ButtonControll(bool status)
    {
        for (int i = 0; i < CharButtons.Length; i++)
        {
            CharButtons[i].enabled = status;
        }
    }

}
