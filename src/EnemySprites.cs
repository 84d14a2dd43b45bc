/*
 * Holds Inspector-assigned arrays of normal and hit sprites; Start and Update are empty.
 */
using UnityEngine;

public class EnemySprites : MonoBehaviour {
    public Sprite[] nomalSprites;
    public Sprite[] hitSprites;


    void Start() {

    }


    void Update() {

    }
}
