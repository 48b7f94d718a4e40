/*
 * Drives an oven that periodically opens and spawns either a utensil or a bread prefab near
 * itself. Update counts counter down by frame time. When counter reaches zero, Update sets the
 * Animator's Open flag and reloads counter from index, which difficulty shortens once.
 * InstanceBread, marked as an animation event, does the spawning.
 */
using System.Collections.Generic;
using UnityEngine;

public class SpawnScript : MonoBehaviour
{
    [Header("List of Bread Prefabs")]
    public List<GameObject> breadObject = new List<GameObject>();

    [Header("List of Utensil Prefabs")]
    public List<GameObject> utensilObject = new List<GameObject>();

    [Header("Respawn reset index")]
    [SerializeField] float counter;

    [Header("Spawn Timer")]
    [SerializeField] float index;

    [Header("Spawn Area")]
    public float circleArea;
    public float offsetX;
    public float offsetY;

    Animator animator;

    [Header("Difficulty Ref")]
    [SerializeField]DifficultyScript difficulty;
    bool indexChange = false;

    // Start is called before the first frame update
    void Start()
    {
        animator = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        // The reference is looked up again every frame, replacing any inspector assignment.
        difficulty = FindObjectOfType<DifficultyScript>();
        
        // Shrinks index once by the difficulty percentage. For example, index 5 with value 20
        // becomes 4 seconds.
        if(difficulty.value > 0 && !indexChange)
        {
            index -= index * (difficulty.value /100);
            indexChange = true;

            
        }

        if(counter <= 0)
        {
            animator.SetBool("Open", true);
            counter = index;
        }
        else
        {
            // The Open flag is cleared on every counting frame, so it stays set only for the frame
            // in which the timer fired.
            CloseOven();
            counter -= Time.deltaTime;
        }
    }

    //Animation Event
    public void InstanceBread()
    {
        // The spawn spot is random within circleArea of the offset position.
        Vector2 randomSphere = Random.insideUnitCircle * circleArea;

        //Spawn Utensil or Bread
        if (Random.Range(0, 100) <= 20)
        {
            int randomIndex = Random.Range(0, utensilObject.Count);
            
            Instantiate(utensilObject[randomIndex], 
            transform.position + new Vector3(offsetX, offsetY, 0) + new Vector3 (randomSphere.x, randomSphere.y, 0), 
            Quaternion.identity);
        }
        else
        {
            int randomIndex = Random.Range(0, breadObject.Count);

            Instantiate(breadObject[randomIndex],
            transform.position + new Vector3(offsetX, offsetY, 0) + new Vector3 (randomSphere.x, randomSphere.y, 0),
            Quaternion.identity);
        }

    }

    void CloseOven()
    {
        animator.SetBool("Open", false);
    }

    void OnDrawGizmos()
    {
            Gizmos.DrawWireSphere(transform.position  + new Vector3(offsetX, offsetY, 0), circleArea);
            Gizmos.color = Color.green;
    }
}
