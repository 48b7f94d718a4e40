/*
 * A bin that destroys whatever hits it with an enabled collider. It opens its lid when something
 * enters its trigger and closes it after about one second.
 */
using UnityEngine;

public class TrashScript : MonoBehaviour
{
    Animator animator;
    float ctr = 1;

    void Start()
    {
        animator = GetComponent<Animator>();
    }

    void Update()
    {
        // ctr counts down only while the lid is open and resets to 1 on close.
        if(animator.GetBool("Open"))
        {
            ctr -= Time.deltaTime;
            if(ctr < 0)
            {
                CloseTrash();
            }
        }
    }

    void OnCollisionEnter2D(Collision2D collision) 
    {
        if(collision.collider.enabled)
        {
            Destroy(collision.gameObject);
        }
    }

    void OnTriggerEnter2D(Collider2D other) 
    {
        OpenTrash();
    }

    public void OpenTrash()
    {
        animator.SetBool("Open", true);
    }

    public void CloseTrash()
    {
        ctr = 1;
        animator.SetBool("Open", false);
    }
}
