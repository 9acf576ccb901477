using UnityEngine;
using UnityEngine.UI;

public class HeartClickedScript : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
   /// <summary>
   /// Adds one coin (a missing key counts as 0) and updates the text of HeartBg's first child.
   /// Throws if no object is named HeartBg.
   /// </summary>
   public void HeartClicked()
    {
        PlayerPrefs.SetInt("Coins",PlayerPrefs.GetInt("Coins")+1);
        print("you need To  UpdateTextBox Value");
        GameObject.Find("HeartBg").transform.GetChild(0).GetComponent<Text>().text = PlayerPrefs.GetInt("Coins").ToString();
        Destroy(this.gameObject);
    }
}
