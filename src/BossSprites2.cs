/*
 * Holds two Inspector-assigned sprite arrays, boss sprites and boss knights, and nothing else.
 */
using UnityEngine;

public class BossSprites2 : MonoBehaviour {
    public Sprite[] BossSprites;
    public Sprite[] BossKnights;
}
