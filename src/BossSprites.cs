/*
 * Holds an Inspector-assigned array of boss sprites and has no behaviour of its own.
 */
using UnityEngine;

public class BossSprites : MonoBehaviour {
    public Sprite[] BossImages;
}
