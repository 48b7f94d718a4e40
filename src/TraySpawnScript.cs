/*
 * Refills customer tray slots. Whenever fewer than three CustomerOrderScript objects exist, each
 * listed spawn point with no children gets a random tray prefab placed at its local origin.
 */
using System.Collections.Generic;
using UnityEngine;

public class TraySpawnScript : MonoBehaviour
{
    [Header("Spawn Transform Locations")]
    public List<Transform> spawnTransforms = new List<Transform>();
    [Header("Spawn Tray Prefabs")]
    public List<GameObject> spawnObjects = new List<GameObject>();

    int trayCount;

    void Update()
    {
        // Recounted every frame, so a completed or departed customer frees a slot on the next
        // frame.
        trayCount = FindObjectsOfType<CustomerOrderScript>().Length;

        SpawnTrays();
    }

    //Spawns tray when a certain order is completed / customer is timeout
    void SpawnTrays()
    {
        // All empty slots fill in the same frame, so the resulting count can exceed three.
        if(trayCount < 3)
        {
            foreach(Transform spawnTransform in spawnTransforms)
            {
                if(spawnTransform.childCount == 0)
                {
                    GameObject tray = Instantiate(spawnObjects[Random.Range(0, spawnObjects.Count)],spawnTransform); 
                    tray.transform.localPosition = Vector2.zero;
                }
            }
        }
        
    }

}
