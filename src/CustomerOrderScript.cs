/*
 * A customer tray that shows which bread it wants and how many, fills its basket sprite as bread
 * is added, and leaves when patience runs out. Other code raises breadAmount; each frame, Update
 * clamps it, redraws the basket, and then checks for completion. On completion, GameManager awards
 * normal or fever-doubled points and the tray is destroyed. On timeout, the left-customer count
 * rises.
 */
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.UI;
public enum BreadType
{
    Baguette,
    Loaf,
    Croissant,
    CrossBun
}
public class CustomerOrderScript : MonoBehaviour
{
    /// <summary>
    /// Each list is indexed by breadAmount clamped to 0..6, so each needs seven sprites. Element 0
    /// is also shown at Start.
    /// </summary>
    [SerializeField] List<Sprite> bagutteBasket = new List<Sprite>();
    [SerializeField] List<Sprite> loafBasket = new List<Sprite>();
    [SerializeField] List<Sprite> croissantBasket = new List<Sprite>();
    [SerializeField] List<Sprite> crossBunBasket = new List<Sprite>();
    public BreadType breadType;
    public int breadAmount;
    public int breadNeed;
    [SerializeField]float patience;
    [SerializeField]Slider patienceSlider;
    [SerializeField]int basePoint = 10;
    DifficultyScript difficulty;
    TextMeshPro text;

    [SerializeField] AudioClip completeOrder;
    [SerializeField] AudioClip leftCustomer;

    void Awake()
    {
        // Integer Random.Range excludes its upper bound, so an order asks for 1 to 5 breads.
        breadNeed = Random.Range(1,6);
    }

    void Start()
    {
        difficulty = FindObjectOfType<DifficultyScript>();
        text = GetComponentInChildren<TextMeshPro>();
        OrderType();
    }

    void Update()
    {
        BreadAmount();
        // Runs after BreadAmount, so completion sees the clamped count.
        CompleteOrder();
    }

    void FixedUpdate()
    {
        PatienceMeter();
    }

    void OrderType()
    {
        switch(breadType)
        {
            case BreadType.Baguette:
            gameObject.GetComponent<SpriteRenderer>().sprite = bagutteBasket[0];
            text.text = $"Baguette x{breadNeed}";
            break;

            case BreadType.Loaf:
            gameObject.GetComponent<SpriteRenderer>().sprite = loafBasket[0];
            text.text = $"Loaf x{breadNeed}";
            break;

            case BreadType.CrossBun:
            gameObject.GetComponent<SpriteRenderer>().sprite = crossBunBasket[0];
            text.text = $"CrossBun x{breadNeed}";
            break;

            case BreadType.Croissant:
            gameObject.GetComponent<SpriteRenderer>().sprite = croissantBasket[0];
            text.text = $"Croissant x{breadNeed}";
            break;
        }
    }
    void CompleteOrder()
    {
        // Outside fever, normal points and a sound are given. During fever, DoublePoints pays
        // double and plays its own clip.
        if(breadAmount >= breadNeed && !GameManager.instance.feverTime)
        {
            GameManager.instance.AddPoints(basePoint, difficulty.value);

            AudioManager.instance.PlayOneShot(completeOrder);
            Destroy(gameObject);
        }
        else if(breadAmount >= breadNeed && GameManager.instance.feverTime)
        {
            GameManager.instance.DoublePoints(basePoint, difficulty.value);

            Destroy(gameObject);
        }
    }
    void BreadAmount()
    {
        // Clamps to the largest basket index. For example, 8 delivered shows as 6 and still
        // completes any order.
        if(breadAmount > 6)
        {
            breadAmount = 6;
        }
        else if(breadAmount <0)
        {
            breadAmount = 0;
        }

        switch(breadType)
        {
            case BreadType.Baguette:
            gameObject.GetComponent<SpriteRenderer>().sprite = bagutteBasket[breadAmount];
            gameObject.tag = "Baguette";
            break;

            case BreadType.Loaf:
            gameObject.GetComponent<SpriteRenderer>().sprite = loafBasket[breadAmount];
            gameObject.tag = "Loaf";
            break;

            case BreadType.CrossBun:
            gameObject.GetComponent<SpriteRenderer>().sprite = crossBunBasket[breadAmount];
            gameObject.tag = "CrossBun";
            break;

            case BreadType.Croissant:
            gameObject.GetComponent<SpriteRenderer>().sprite = croissantBasket[breadAmount];
            gameObject.tag = "Croissant";
            break;
        }
    }
    void PatienceMeter()
    {
        if(patience >= 0)
        {
            // With difficulty value 50, the drain is 10·0.5 = 5 per second, so a patience of 30
            // lasts about 6 seconds. A value of 0 gives no drain.
            patience -= 10 *(difficulty.value/100) * Time.deltaTime;
            patienceSlider.value = patience;
        }
        else
        {
            // The test is >= 0, so the customer leaves only once patience drops below zero.
            GameManager.instance.leftCustomers++;

            AudioManager.instance.PlayOneShot(leftCustomer);
            Destroy(gameObject);
            // Destroy waits for the frame's end; no further fixed step may count the customer again.
            enabled = false;
        }
    }
}
