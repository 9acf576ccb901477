using UnityEngine;

public class GeneratePrefab : MonoBehaviour
{
    public GameObject prefabToGenerate;
    public Transform posWhereToGenerate;
    GameObject tempObject;
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

       /// <summary>
       /// Spawns the prefab under posWhereToGenerate at its local origin; called by an animation
       /// event.
       /// </summary>
       void Generate() {
        tempObject=Instantiate(prefabToGenerate, posWhereToGenerate);
        tempObject.transform.localPosition = Vector3.zero;
    }
}
