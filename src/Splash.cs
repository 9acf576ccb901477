using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Splash : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Opens the main menu after 3 seconds. The scene name must match the build settings
        // exactly.
        Invoke("LoadMain", 3);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void LoadMain()
    {
        SceneManager.LoadScene("1.MainMenu");
    }
    
}
