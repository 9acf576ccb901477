/*
 * On scene start, shows the saved coin count and scatters five hearts, except in LandScape_Spinner
 * 1; the home button loads the scene named in SceneName.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class UiController : MonoBehaviour
{
    public string SceneName;
    public Text HeartNumber;
    public Transform[] HearthPositions;
    public GameObject heartPrefab;

    // Start is called before the first frame update
    void Start()
    {
        // Stores Coins as 0 on first run so that the read below finds a stored value.
        if (!PlayerPrefs.HasKey("Coins")) {
            PlayerPrefs.SetInt("Coins", 0);
        }
        
     
        HeartNumber.text = PlayerPrefs.GetInt("Coins").ToString();
        if(SceneManager.GetActiveScene().name!= "LandScape_Spinner 1")
        {
            GenerateHearth();
        }
        
        
    }

    void GenerateHearth()
    {
        // Each roll picks one slot from a pair, since the int upper bound is excluded: 0 or 1, 2
        // or 3, and so on up to 8 or 9. Rolls of 1, 2, 5, 6 and 9 put one heart in each fifth of
        // HearthPositions, which must hold at least 10 transforms.
        int _position01 = Random.Range(0, 2);
        int _position02 = Random.Range(2, 4);
        int _position03 = Random.Range(4, 6);
        int _position04 = Random.Range(6, 8);
        int _position05 = Random.Range(8, 10);


        GameObject G1 = Instantiate(heartPrefab, HearthPositions[_position01]);
        G1.transform.localPosition = new Vector3(0, 0, 0);
        GameObject G2 = Instantiate(heartPrefab, HearthPositions[_position02]);
        G2.transform.localPosition = new Vector3(0, 0, 0);
        GameObject G3 = Instantiate(heartPrefab, HearthPositions[_position03]);
        G3.transform.localPosition = new Vector3(0, 0, 0);
        GameObject G4 = Instantiate(heartPrefab, HearthPositions[_position04]);
        G4.transform.localPosition = new Vector3(0, 0, 0);
        GameObject G5 = Instantiate(heartPrefab, HearthPositions[_position05]);
        G5.transform.localPosition = new Vector3(0, 0, 0);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void HomeBtnClicked()
    {
        SceneManager.LoadScene(SceneName);
    }
}
