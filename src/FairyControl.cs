/*
 * Moves the fairy with iTween: MoveToHero flies in from FlyFrom to the hero, MoveToOut flies off
 * to FlyTo, and FlyWithRandom hovers back and forth along a random path. Every move first cancels
 * the facing flips that only FlyWithRandom starts.
 */
using UnityEngine;

public class FairyControl : MonoBehaviour {
    Transform ThisTransform;

    /// <summary>
    /// Facing scales; a negative x mirrors the sprite.
    /// </summary>
    Vector3 rightHead = new Vector3(1, 1, 1);
    Vector3 LeftHead = new Vector3(-1, 1, 1);
    bool left;

    Vector3[] path;
    int pointCount = 5;
    float pathLength = 1f;
    Vector3 rootPosition;
    float pointDeviation = 0.2f;

    public Transform Hero;
    public Transform FlyFrom;
    public Transform FlyTo;

    void Start() {
        ThisTransform = transform;
    }

    void Update() {

    }

    /// <summary>
    /// Jumps to FlyFrom first, so the 1.5 s flight always starts from the same place.
    /// </summary>
    public void MoveToHero() {
        CancelInvoke("changeDirection");
        transform.localPosition = FlyFrom.localPosition;
        iTween.MoveTo(gameObject, iTween.Hash("position", Hero.localPosition, "time", 1.5f, "islocal", true, "easetype", iTween.EaseType.easeInOutCubic));
    }

    public void MoveToOut() {
        CancelInvoke("changeDirection");
        iTween.MoveTo(gameObject, iTween.Hash("position", FlyTo.localPosition, "time", 1.5f, "islocal", true, "easetype", iTween.EaseType.easeInOutCubic));
    }

    public void FlyWithRandom() {
        CancelInvoke("changeDirection");
        left = false;
        GenerateRandomPath();
        // Ping-pongs a 5 s path, so facing flips every 5 s to match, starting to the right.
        iTween.MoveTo(gameObject, iTween.Hash("path", path, "time", 5, "easetype", iTween.EaseType.easeInOutCubic, "looptype", iTween.LoopType.pingPong));

        InvokeRepeating("changeDirection", 0f, 5f);
    }

    void changeDirection() {
        if (left) {
            ThisTransform.localScale = LeftHead;
        } else {
            ThisTransform.localScale = rightHead;
        }
        left = !left;
    }

    /// <summary>
    /// Builds pointCount + 2 = 7 points running right from the current position: ends at x + 0 and
    /// x + 1.2, five inner points 0.2 apart from x + 0.2 to x + 1.0, each with y jittered by up to
    /// ±0.2.
    /// </summary>
    void GenerateRandomPath() {
        rootPosition = transform.position;
        path = new Vector3[pointCount + 2];
        float spacing = pathLength / pointCount;

        path[0] = rootPosition;
        path[pointCount + 1] = new Vector3(rootPosition.x + (pathLength + spacing), rootPosition.y, rootPosition.z);

        for (int i = 1; i < pointCount + 1; i++) {

            float randomY = rootPosition.y + Random.Range(-pointDeviation, pointDeviation);
            float randomX = rootPosition.x + (spacing * i);

            Vector3 tempPosition = new Vector3(randomX, randomY, rootPosition.z);
            path[i] = tempPosition;
        }
    }

    /// <summary>
    /// Draws the last generated path in the editor.
    /// </summary>
    void OnDrawGizmos() {
        if (path != null && path.Length > 0) {
            iTween.DrawPath(path);
        }
    }
}
