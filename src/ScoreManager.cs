/*
 * Shows the score in this object's Text, which BoxScript raises through UpdateScore. Once it
 * reaches NumbersOfCubes, it shows a completion message, reveals the Restart button and stops the
 * cursor following.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ScoreManager : MonoBehaviour
{
    public int scoreValue;
    string Score;
    string ScoreText;
    public int NumbersOfCubes;
    public UnityEngine.UI.Button Restart;
    FollowCursor Cursor;

    // Start is called before the first frame update
    void Start()
    {
        Cursor = FindObjectOfType<FollowCursor>();
        Score = "Score: " + scoreValue.ToString();
        GetComponent<Text>().text = Score;

        Restart.gameObject.SetActive(false);
        Restart.onClick.AddListener(RestartScene);
    }

    // Update is called once per frame
    void Update()
    {
        // This is checked every frame, so with NumbersOfCubes 4, the fourth UpdateScore call ends
        // the session.
        if(scoreValue >= NumbersOfCubes) {
            Score = "Session Completed!";
            GetComponent<Text>().text = Score;
            Restart.gameObject.SetActive(true);
            Cursor.followCursor = false;
        }
    }

    public void UpdateScore() {
        // Score stays null until Start runs, so any earlier call is ignored.
        if(Score != null) {
            scoreValue++;
            Score = "Score: " + scoreValue.ToString();
            GetComponent<Text>().text = Score;
        }
        
    }

    public void RestartScene() {
        SceneManager.LoadScene("Pick&Place");
    }

}
