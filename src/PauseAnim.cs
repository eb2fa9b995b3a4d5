/*
 * Freezes or resumes scaled game time by setting Time.timeScale to 0 or 1.
 */
using UnityEngine;

public class PauseAnim : MonoBehaviour
{

    public void pauseGame()
    {
        Time.timeScale = 0;

    }

    public void unpauseGame()
    {
        Time.timeScale = 1;

    }
}
