using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// While the run lasts, takes the box's z as the distance, shows it and saves it as "Score" and
/// "Distance".
/// </summary>
public class Score : MonoBehaviour
{
    [SerializeField] private Transform box;
    [SerializeField] private Text tx;
    public bool alive = true;
    public float distance;

    void Update()
    {
        if (alive)
        {
            distance = box.position.z;
            tx.text = ((int)distance).ToString();
            PlayerPrefs.SetInt("Score", (int)distance);
            PlayerPrefs.SetFloat("Distance", distance);
        }
    }
}
