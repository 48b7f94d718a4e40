/*
 * A utensil that drifts right at a difficulty-scaled speed and can be dragged by mouse onto a
 * dish-washer. Dragging disables its collider. On release, the collider comes back and a point
 * query at the cursor against layerMask decides the outcome. A hit awards points, counts a tool
 * and destroys the utensil; a miss snaps it back to where the drag began.
 */
using UnityEngine;

public class UtensilScript : MonoBehaviour
{
    [Header("Utensil Speed")]
    [SerializeField] float speed;

    [Header("LayerMask same as Dish-Washer")]
    [SerializeField] LayerMask layerMask;

    [Header("Difficulty Ref")]
    [SerializeField]DifficultyScript difficultyScript;
    Vector2 lastPos;
    int basePoint = 5;

    [Header("SFX clip")]
    [SerializeField] AudioClip clip;

    void Start()
    {
        difficultyScript = FindObjectOfType<DifficultyScript>();
        
        // The value is a percentage, so a speed of 2 with value 50 becomes 3.
        speed += speed * (difficultyScript.value /100);
    }
    void Update()
    {
        transform.Translate(Vector3.right * speed * Time.deltaTime);
    }

    void OnMouseDown()
    {
        lastPos = new Vector2(gameObject.transform.position.x, gameObject.transform.position.y);
        GetComponent<Collider2D>().enabled = false;
    }

    void OnMouseDrag() 
    {
        transform.position = GetMousePos();
        GetComponent<Collider2D>().enabled = false;

    }

    void OnMouseUp() 
    {
        GetComponent<Collider2D>().enabled = true;

        MovetoDishWash();
    }

    private Vector3 GetMousePos()
    {
        var mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        mousePos.z = 0;
        return mousePos;
    }

    void MovetoDishWash()
    {
        // A ray with zero direction acts as a point test at the cursor.
        RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero, Mathf.Infinity, layerMask);

        if(hit)
        {
            GameManager.instance.AddPoints(basePoint, difficultyScript.value);
            GameManager.instance.tools++;

            AudioManager.instance.PlayOneShot(clip);
            Destroy(gameObject);
        }
        else
        {   
            gameObject.transform.position = lastPos;
        }

    }
}
