/*
 * Tracks which of five grade levels the player has chosen and handles menu navigation. A static
 * list of flags, one per grade, lives outside any scene and is read by logic when the game scene
 * starts. Each grade button's handler flips its flag between 0 and 1 and recolors that button.
 * Start repaints the buttons for grades chosen earlier. StartGame loads the game scene only if at
 * least one grade is chosen.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement; // Switch between scenes
using UnityEngine.UI;

public class UI : MonoBehaviour
{
    /// <summary>
    /// Index 0 to 4 maps to grades 7 to 11, since logic builds the file name from index plus 7.
    /// Values are kept at 0 or 1, so Sum gives the number of chosen grades.
    /// </summary>
    public static List<int> picked_grade = new List<int>() { 0, 0, 0, 0, 0 };
    [SerializeField] private Button b7;
    [SerializeField] private Button b8;
    [SerializeField] private Button b9;
    [SerializeField] private Button b10;
    [SerializeField] private Button b11;

    [SerializeField]
    public Color highlighted;
    [SerializeField]
    public Color normal;

    void Start()
    {
        // Button colors reset when the scene reloads but picked_grade does not, so the highlights
        // are redrawn from the flags here.
        if (b7 != null)
        {
            if (picked_grade[0] == 1)
                b7.image.color = highlighted;
            if (picked_grade[1] == 1)
                b8.image.color = highlighted;
            if (picked_grade[2] == 1)
                b9.image.color = highlighted;
            if (picked_grade[3] == 1)
                b10.image.color = highlighted;
            if (picked_grade[4] == 1)
                b11.image.color = highlighted;
        }
    }

    public void ExitGame()
    {
        Debug.Log("Quit");
        Application.Quit(); //Closes game
    }

    public void StartGame()
    {
       // With no grade chosen the click does nothing, because logic would have no laws to load.
       if (picked_grade.Sum() > 0)
            SceneManager.LoadScene(1);// build index 1
    }

    public void LoadMainMenu()
    {
        SceneManager.LoadScene(0);// build index 0
    }

    public void seven_grade()
    {
        // Values other than 0 or 1 match neither branch and are left unchanged.
        if (picked_grade[0] == 0)
        {
            picked_grade[0] = 1;
            b7.image.color = highlighted;
        }
        else if (picked_grade[0] == 1)
        {
            picked_grade[0] = 0;
            b7.image.color = normal;
        }
    }

    public void eight_grade()
    {
        // Same toggle as seven_grade, for index 1 and grade 8.
        if (picked_grade[1] == 0)
        {
            picked_grade[1] = 1;
            b8.image.color = highlighted;
        }
        else if (picked_grade[1] == 1)
        {
            picked_grade[1] = 0;
            b8.image.color = normal;
        }
    }

    public void nine_grade()
    {
        if (picked_grade[2] == 0)
        {
            picked_grade[2] = 1;
            b9.image.color = highlighted;
        }
        else if (picked_grade[2] == 1)
        {
            picked_grade[2] = 0;
            b9.image.color = normal;
        }
    }

    public void ten_grade()
    {
        if (picked_grade[3] == 0)
        {
            picked_grade[3] = 1;
            b10.image.color = highlighted;
        }
        else if (picked_grade[3] == 1)
        {
            picked_grade[3] = 0;
            b10.image.color = normal;
        }
    }

    public void eleven_grade()
    {
        if (picked_grade[4] == 0)
        {
            picked_grade[4] = 1;
            b11.image.color = highlighted;
        }
        else if (picked_grade[4] == 1)
        {
            picked_grade[4] = 0;
            b11.image.color = normal;
        }
    }
}
