/*
 * Shows one floating damage number and hides itself 0.5 s later; SetDamage picks the size for
 * critical hits and the font for buff hits.
 */
using UnityEngine;

public class TextControl : MonoBehaviour {
    public MeshRenderer damageRender;
    public TextMesh damageTextLabel;
    Transform thisTransform;
    /// <summary>
    /// The negative x scale mirrors the text mesh; critical numbers use the larger scale.
    /// </summary>
    Vector3 nomalSize = new Vector3(-1.5f, 1.5f, 1f);
    Vector3 criticalSize = new Vector3(-2.5f, 2.5f, 1.5f);

    public Font nomalFont;
    public Font buffFont;

    public string Layer;

    void Awake() {
        thisTransform = transform;
        damageRender.sortingLayerName = Layer;
    }

    void Start() {

    }

    void Update() {

    }

    public void SetDamage(long damage, bool critical, bool isBuff) {
        if (critical) {
            thisTransform.localScale = criticalSize;
        } else {
            thisTransform.localScale = nomalSize;
        }
        damageTextLabel.font = isBuff ? buffFont : nomalFont;
        // The material follows the chosen font, since a TextMesh draws with its font's texture.
        damageRender.material = damageTextLabel.font.material;
        damageTextLabel.text = "" + damage;
        Invoke("deactive", 0.5f);
    }

    void deactive() {
        gameObject.SetActive(false);
    }
}
