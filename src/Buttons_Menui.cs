/*
 * Switches scenes by build index or quits; each public method is meant to be wired to a UI button.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Buttons_Menui : MonoBehaviour
{
    public void Menu()
    {
        SceneManager.LoadScene(0);
    }
    public void Game()
    {
        SceneManager.LoadScene(1);
    }

    public void Credits()
    {
        SceneManager.LoadScene(2);
    }
    public void Controls()
    {
        SceneManager.LoadScene(3);
    }
    public void Exit()
    {
        // Quit has no effect when running inside the Unity editor.
        Application.Quit();
    }
}
