/*
 * Steps through a story of animator states on Space presses or Button calls, then loads scene
 * index 2. Both paths share step, so keyboard and button presses advance the same sequence.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class main_stroy : MonoBehaviour
{
    /// <summary>
    /// The first press moves step to 2, so "main" plays only through a direct Playstory(1) call.
    /// </summary>
    int step = 1;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Space))
        {
            step++;
            // Steps 2 to 9 play a clip; the press that reaches 10, and any later press, loads
            // scene 2.
            if (step < 10)
            {
                Playstory(step);
            }
            else
                SceneManager.LoadScene(2);
        }
    }
    public void Button()
    {
        // Same advance as the Space key path in Update.
        step++;
        if (step < 10)
        {
            Playstory(step);
        }
        else
            SceneManager.LoadScene(2);
    }
    public void Playstory(int i)
    {
        // Maps 1 to "main" and each later i to "main" plus i minus 1, e.g. 5 plays "main4"; values
        // outside 1 to 9 play nothing.
        switch (i)
        {
            case 1:
                GetComponent<Animator>().Play("main");
                break;
            case 2:
                GetComponent<Animator>().Play("main1");
                break;
            case 3:
                GetComponent<Animator>().Play("main2");
                break;
            case 4:
                GetComponent<Animator>().Play("main3");
                break;
            case 5:
                GetComponent<Animator>().Play("main4");
                break;
            case 6:
                GetComponent<Animator>().Play("main5");
                break;
            case 7:
                GetComponent<Animator>().Play("main6");
                break;
            case 8:
                GetComponent<Animator>().Play("main7");
                break;
            case 9:
                GetComponent<Animator>().Play("main8");
                break;
        }
    }
}
