using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

/// <summary>
/// Player input, heart display and reactions to tagged collisions.
/// </summary>
public class character : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    bool buttonDown; //Make to know you pressed a button
    public GameObject Heart_one; //Heart to delete when hit
    public GameObject Heart_two; //Heart to delete when hit
    public GameObject Heart_three; //Heart to delete when hit
    public GameController GC;

    int jumpCount; //Jump count
    int hp = 3; //HP count

    void Start()
    {

    }

    void Update()
    {
        //When Up button pressed, jean go to Up
        if (Input.GetKeyDown(KeyCode.UpArrow))
        {
            JumpBtn();
        }
        //When Down button pressed, jean slide
        if (Input.GetKey(KeyCode.DownArrow))
        {
            // GetKey is true on every held frame, so "sliding" restarts each frame while Down is
            // held.
            GetComponent<Animator>().Play("sliding"); 
        }
        //When Down button relesed, jean go to Down
        if (Input.GetKeyUp(KeyCode.DownArrow))
        {
            GetComponent<Animator>().Play("character_run");
        }
        //Hp is reduce to turn to turn
        if (hp == 2)
        {
            Destroy(Heart_three);
        }
        else if (hp == 1)
        {
            Destroy(Heart_two);
        }
        else if (hp == 0)
        {
            Destroy(Heart_one);
            SceneManager.LoadScene(0);
        }
    }

    //Jump function
    public void JumpBtn()
    {
        if (jumpCount != 0) return;
        jumpCount++;
        GetComponent<Animator>().Play("character_jump");
        // One upward force of 8000 is applied per accepted press.
        GetComponent<Rigidbody2D>().AddForce(Vector2.up * 8000);
    }

    //Slide function
    public void SlideBtn()
    {
        GetComponent<Animator>().Play("character_slide");
        if (buttonDown)
        {
            GetComponent<Animator>().Play("sliding");
        }
    }

    //When fish or coin hit, do something by tag
    private void OnCollisionEnter2D(Collision2D coll)
    {
        // Tag comparison is exact and case-sensitive.
        if(coll.transform.tag.Equals("coin"))
        {
            GC.coin++;
            Destroy(coll.gameObject);
        }
        else if (coll.transform.tag.Equals("fish"))
        {
            // One heart is lost per collision entry, not per frame of contact.
            hp-=1; 
        }
        else
        {
            // Anything else, such as the ground, ends the jump.
            jumpCount = 0;
        }
    }
 

    public void OnPointerDown(PointerEventData ped)
    {
        // Only SlideBtn reads buttonDown.
        buttonDown = true;

    }
    public void OnPointerUp(PointerEventData ped)
    {
        buttonDown = false;

    }
}
