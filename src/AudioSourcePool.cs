/*
 * Plays short sound clips through a pool of AudioSource children created under this object in
 * Start, so several clips can overlap. PlayAudioClip is static and works through current, so Awake
 * must have run first. It picks the first source that is not playing, or adds a new one when all
 * are busy and WillGrow is set; otherwise the clip is dropped.
 */
using UnityEngine;
using System.Collections.Generic;

public class AudioSourcePool : MonoBehaviour {


    public AudioSource audioObject;
    public List<AudioSource> PooledItems;
    public int pooledCount = 15;

    public static AudioSourcePool current;

    public bool WillGrow = true;

    private Transform ParentTransform;

    /// <summary>
    /// Volume given to every source this pool creates; reusing a source for a new clip does not set
    /// it again.
    /// </summary>
    private float EffectVolume = 0.5f;

    void Awake()
    {
        current = this;

        ParentTransform = transform;
    }

    void Start()
    {
        PooledItems = new List<AudioSource>();
        for (int i = 0; i < pooledCount; i++)
        {
            AudioSource effect = (AudioSource)Instantiate(audioObject, ParentTransform.position, Quaternion.identity);
            // Parented and then zeroed locally, so every source sits at the pool object's
            // position.
            effect.transform.parent = ParentTransform;

            effect.volume = current.EffectVolume;

            effect.transform.localPosition = Vector3.zero;
            PooledItems.Add(effect);
        }
    }

    public static void PlayAudioClip(AudioClip clip)
    {
        for (int i = 0; i < current.PooledItems.Count; i++)
        {
            AudioSource item = current.PooledItems[i];

            if (!item.isPlaying)
            {
                item.clip = clip;
                item.Play();
                return;
            }
        }

        // Reached only when every pooled source is playing; the new source plays at once and stays
        // in the list for later reuse.
        if (current.WillGrow)
        {
            AudioSource effect = (AudioSource)Instantiate(current.audioObject, current.ParentTransform.position, Quaternion.identity);

            effect.transform.parent = current.ParentTransform;
            effect.transform.localPosition = Vector3.zero;
            effect.clip = clip;
            effect.volume = current.EffectVolume;
            effect.Play();
            current.PooledItems.Add(effect);
            return;
        }
    }

    void Update()
    {

    }
}
