/*
 * Drives the run each frame: it adds one to score, spawns coins and at most one obstacle from
 * score multiples and a random roll, updates the score and coin labels, and quits on Escape. Each
 * prefab field is paired with a scene object whose position is its spawn point. casenum carries
 * the choice from the selection block to the switch and is reset to 0 after every switch.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameController : MonoBehaviour
{
    int score = 0;
    // To make Fish
    public GameObject BigFishPrefab;
    public GameObject BigFishMakePostion;
    public GameObject SmallFishPrefab;
    public GameObject SmallFishMakePostion;

    // To make Frame
    public GameObject FramePrefab;
    public GameObject FrameMakePostion;
    public GameObject FrameMakePostionUP;

    //To make Hanger
    public GameObject HangerPrefab;
    public GameObject HangerMakePostion;

    // To make Coin
    public GameObject CoinPrefab;
    public GameObject CoinMakePostion;

    // To put Score and Coin
    public Text scoreText;
    public Text coinText;

    //Coin Counter
    public int coin = 0;
    int de;
    /// <summary>
    /// Random.Range(1, 10) gives 1 to 9; even values enable coins and the even-only branches, and
    /// the value is re-rolled after each switch.
    /// </summary>
    int ran;
    /// <summary>
    /// Starting at 10 sends the first frame to the default case, so nothing spawns on it.
    /// </summary>
    int casenum = 10;

    void Start()
    {
        ran = Random.Range(1, 10);
    }

    void Update()
    {
        score += 1; //To add Score

        //Make coin
        if (score % 400 == 0 && ran % 2 == 0)
        {
            Instantiate(CoinPrefab, CoinMakePostion.transform.position, Quaternion.identity);
        }

        //To check which kind of thing is ready
        if (score % 25 == 0)
        {
            // Example: score 450 with an even ran gives a small fish; with an odd ran, 450 fails
            // the 72 test but passes 45, giving a big fish.
            if (score % 18 == 0 && ran % 2 == 0)
            {
                casenum = 1;
            }
            else if (score % 72 == 0)
            {
                casenum = 2;
            }
            else if (score % 45 == 0)
            {
                casenum = 3;
            }
            else if (score % 31 == 0)
            {
                if (ran % 2 == 0)
                {
                    casenum = 4;
                }
                else
                {
                    casenum = 5;
                }
            }
        }

        //To create ready thing
        switch (casenum)
        {
            case 1:
                Instantiate(SmallFishPrefab, SmallFishMakePostion.transform.position, Quaternion.identity);
                break;
            case 2:
                Instantiate(HangerPrefab, HangerMakePostion.transform.position, Quaternion.identity);
                break;
            case 3:
                Instantiate(BigFishPrefab, BigFishMakePostion.transform.position, Quaternion.identity);
                break;
            case 4:
                Instantiate(FramePrefab, FrameMakePostion.transform.position, Quaternion.identity);
                break;
            case 5:
                Instantiate(FramePrefab, FrameMakePostionUP.transform.position, Quaternion.identity);
                break;
            default:
                de = 10;
                break;
        }
        ran = Random.Range(1, 10);
        // Clearing casenum here makes each choice spawn on one frame only.
        casenum = 0;

        //To put text about coin and score
        scoreText.text = score / 10 + " M";
        coinText.text = coin + " 알";

        //Game will be Stop when key ESC user click
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();
        }
    }
}
