using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A bread item that drifts right and can be dragged onto a tray with the same tag.
/// </summary>
public class BreadScript : MonoBehaviour
{
    [Header("Bread Speed")]
    public float speed;

    [Header("Set LayerMask the same as the Tray")]
    [SerializeField]
    private LayerMask layerMask = 0;

    private Vector2 lastPos;
    private DifficultyScript difficultyScript;

    [Header("SFX clip")]
    [SerializeField]
    private AudioClip clip = null;

    // Start is called before the first frame update
    void Start()
    {
        difficultyScript = FindObjectOfType<DifficultyScript>();
        // Raises speed by the difficulty value as a percentage: speed 2 with value 50 becomes 3.
        speed += speed * (difficultyScript.value / 100f);
    }

    // Update is called once per frame
    void Update()
    {
        transform.Translate(Vector3.right * speed * Time.deltaTime);
    }

    //stores initial position so it can return back to it
    private void OnMouseDown()
    {
        lastPos = new Vector2(gameObject.transform.position.x, gameObject.transform.position.y);
        GetComponent<Collider2D>().enabled = false;
    }

    private void OnMouseDrag()
    {
        transform.position = GetMousePos();
        GetComponent<Collider2D>().enabled = false;
    }

    //returns bread back to normal physics when player lets go
    private void OnMouseUp()
    {
        GetComponent<Collider2D>().enabled = true;
        MovetoTray();
    }

    //returns vector3 of mouse position
    private Vector3 GetMousePos()
    {
        Vector3 mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        // Zero z keeps the dragged bread on the 2D plane rather than at the camera depth.
        mousePos.z = 0;
        return mousePos;
    }

    //Moves bread to a customer's tray
    private void MovetoTray()
    {
        // A zero-direction ray tests only the point under the cursor, limited to the tray layer
        // mask.
        RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero, Mathf.Infinity, layerMask);
        // Delivery counts only when the tray's tag equals the bread's tag; otherwise the bread
        // goes back to where the drag began.
        if (hit && hit.transform.gameObject.tag == gameObject.tag)
        {
            CustomerOrderScript customer = hit.transform.gameObject.GetComponent<CustomerOrderScript>();
            customer.breadAmount += 1;
            Debug.Log(customer.breadAmount);
            GameManager.instance.bread++;


            AudioManager.instance.PlayOneShot(clip);
            Destroy(gameObject);
        }
        else
        {
            gameObject.transform.position = lastPos;
        }
    }
}
