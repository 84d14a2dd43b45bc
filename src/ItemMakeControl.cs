/*
 * A MonoBehaviour with empty Start and Update hooks, so it does nothing while attached.
 */
using UnityEngine;

public class ItemMakeControl : MonoBehaviour {

    void Start()
    {

    }

    void Update()
    {

    }
}
