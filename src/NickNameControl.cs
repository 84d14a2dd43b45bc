/*
 * Declares an empty MonoBehaviour with no fields or methods.
 */
using UnityEngine;
using DG.Tweening;

public class NickNameControl : MonoBehaviour {
}
