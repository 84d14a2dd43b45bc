/*
 * Each frame while moveCharacter is set, Update slides ThisTransform toward targetObject at speed
 * units per second on the z=0 plane, then mirrors its x scale to face the target and gives
 * PetPostions the opposite scale.
 */
using UnityEngine;

public class MoveControl : GageControl
{
    [HideInInspector]
    public Transform targetObject;
    [HideInInspector]
    public bool moveCharacter;

    public CharacterType characterType;
    
    public Transform ThisTransform;
    public Transform PetPostions;

    [HideInInspector]
    public float speed = 1.0f;

    /// <summary>
    /// rightHead flips the x axis to -1, while LeftHead is the unflipped default scale.
    /// </summary>
    private Vector3 rightHead = new Vector3(-1, 1, 1);
    private Vector3 LeftHead = new Vector3(1, 1, 1);
    public enum CharacterType
    {
        Hero,
        Enemy,
        Slave,
        Fairy
    }

    protected virtual void Start()
    {
        
    }
    // Update is called once per frame
    protected virtual void Update()
    {
        if (moveCharacter)
        {
            // Scaling by deltaTime makes speed a per-second rate, and MoveTowards stops at the
            // destination instead of overshooting it.
            float step = speed * Time.deltaTime;

            if (transform == null){Debug.Log("transformNull");}
            if (targetObject == null){ Debug.Log("target null");}

            Vector3 destination = targetObject.position;
            // Zeroing z keeps movement in the 2D plane whatever depth the target sits at.
            destination.z = 0;
            ThisTransform.position = Vector3.MoveTowards(ThisTransform.position, destination, step);

            // Only x is compared: at x=3 with the target at x=1 the difference is 2, so LeftHead
            // applies, while an equal x takes the else branch.
            if ((ThisTransform.position - targetObject.position).x > 0)
            {
                ThisTransform.localScale = LeftHead;
                if(PetPostions!= null)
                PetPostions.localScale = rightHead;
            }
            else
            {
                if (PetPostions != null)
                    PetPostions.localScale = LeftHead;
                ThisTransform.localScale = rightHead;
            }
        }
        else
        {

        }
    }
}
