/*
 * Draws a number as a row of digit sprites under the object tagged SheepNoCounter, which Start
 * finds.
 */
using UnityEngine;
public class ScoreManager : MonoBehaviour {

    private GameObject scorePlaceholder;
    void Start() {
        scorePlaceholder = GameObject.FindGameObjectWithTag(Tags.SheepNoCounter);
    }

    /// <summary>
    /// Earlier digits, tagged ScoreSign, are destroyed first. Each digit is then copied from a
    /// scene object named score_ plus that digit, so 12 places score_1 at x 0 and score_2 at x 7.
    /// Nothing is drawn if this is called before Start has found the placeholder.
    /// </summary>
    public void UpdateScore(int score, bool isInit = false) {
        if (scorePlaceholder == null) {
            return ;
        }
        GameObject[] os = GameObject.FindGameObjectsWithTag(Tags.ScoreSign);
        foreach (GameObject o in os) {
            Destroy(o);
        }
        string scoreText = score.ToString();
        for (int i = 0; i < scoreText.Length; ++i) {
            GameObject numberPrefab = GameObject.Find("score_" + scoreText.Substring(i, 1));
            if (numberPrefab != null) {
                GameObject numberImageObject = Instantiate(numberPrefab, new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
                numberImageObject.transform.parent = scorePlaceholder.transform;
                numberImageObject.tag = Tags.ScoreSign;
                numberImageObject.transform.localPosition = new Vector3(i * 7, 3, 0);
            }
        }
    }
}
