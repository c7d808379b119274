using UnityEngine.SceneManagement;
using UnityEngine;

/// <summary>
/// Loads scenes by build index or by name for UI buttons.
/// </summary>
public class Scene : MonoBehaviour
{
    public GameObject s_hand;
    public GameObject g_hand;

    //When start button clicked, invoke change scene method after a delay
    public void Chacng_start()
    {
        // ChangeScene is called by its name string, so renaming the method stops the load.
        Invoke("ChangeScene", 1.5f);
    }

    //Change Scene
    public void ChangeScene()
    {
        SceneManager.LoadScene(1);
    }

    //Change Scene what they want name make in string name
    public void ChangeScene_string(string str)
    {
        SceneManager.LoadScene(str);
    }
}
