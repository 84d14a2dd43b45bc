/*
 * Central audio player reached through the static current instance. Each static effect method
 * plays one clip through AudioSourcePool unless effects are off, and BasicBGM and BossBGM choose
 * the music track. A track switch raises bgmChange, after which Update fades the volume down,
 * swaps the clip and fades back up. The on/off flags are stored through PlayerPrefsX under the
 * keys BGMOn and EffectOn and are read by the toggles, PlayAudioEffect and CheckBgm.
 */
using UnityEngine;
using UnityEngine.UI;

public class SoundControl : MonoBehaviour {
    public AudioSource BGMAudio;
    public static SoundControl current;
    public AudioClip[] AttackAudioClips;
    public AudioClip BGMBasic;
    public AudioClip BGMBoss;
    public AudioClip itemGet;
    public AudioClip berserk;
    public AudioClip coinSound;
    public AudioClip sellBtn;
    public AudioClip powerUp;
    public AudioClip enemyDown;
    public AudioClip equipUp;
    public AudioClip heal;
    public AudioClip speedUp;
    public AudioClip fairyBless;
    public AudioClip fairyBless1;
    public AudioClip newEquip;
    public AudioClip heroHit;
    public AudioClip fariyStones;
    public AudioClip explosion1;
    public AudioClip talk;
    public AudioClip fairyGold;
    public AudioClip fairyAttackDrop;
    public AudioClip fairyAttackExplosion;
    public AudioClip dragonFire;
    public AudioClip petSummon;
    /// <summary>
    /// Despite the key names, a stored true means off: bgm_off and effect_off return these values
    /// as they are.
    /// </summary>
    static readonly string BGMOn = "BGMOn";
    static readonly string EffectOn = "EffectOn";
    bool bgmChange;
    bool fadeOut;
    bool nowBoss;
    void Awake() {
        current = this;
    }

    /// <summary>
    /// Every effect goes through here, so the off flag is read from PlayerPrefsX on each play.
    /// </summary>
    public void PlayAudioEffect(AudioClip clip) {
        if (!effect_off) {
            AudioSourcePool.PlayAudioClip(clip);
        }
    }

    public static void Attack() {
        // The int Range upper bound is exclusive, so any index it gives is valid, but an empty
        // clip array throws.
        int rand_index = Random.Range(0, current.AttackAudioClips.Length);
        AudioClip clip = current.AttackAudioClips[rand_index];
        current.PlayAudioEffect(clip);
    }

    public static void ItemGet() {
        current.PlayAudioEffect(current.itemGet);
    }

    public static void Berserk() {
        current.PlayAudioEffect(current.berserk);
    }

    public static void CoinSound() {
        current.PlayAudioEffect(current.coinSound);
    }

    public static void EnemyDown() {
        current.PlayAudioEffect(current.enemyDown);
    }

    public static void Heal() {
        current.PlayAudioEffect(current.heal);
    }

    public static void SellBtn() {
        current.PlayAudioEffect(current.sellBtn);
    }

    public static void PowerUp() {
        current.PlayAudioEffect(current.powerUp);
    }

    public static void SpeedUp() {
        current.PlayAudioEffect(current.speedUp);
    }

    public static void EquipUp() {
        current.PlayAudioEffect(current.equipUp);
    }

    /// <summary>
    /// Plays two clips together; both pass the same off check.
    /// </summary>
    public static void FariyBless() {
        current.PlayAudioEffect(current.fairyBless1);
        current.PlayAudioEffect(current.fairyBless);
    }

    public static void NewEquip() {
        current.PlayAudioEffect(current.newEquip);
    }

    public static void HeroHit() {
        current.PlayAudioEffect(current.heroHit);
    }

    public static void FairyStones() {
        current.PlayAudioEffect(current.fariyStones);
    }

    public static void Explosion1() {
        current.PlayAudioEffect(current.explosion1);
    }

    public static void Talk() {
        current.PlayAudioEffect(current.talk);
    }

    public static void GetFairyCoin() {
        current.PlayAudioEffect(current.fairyGold);
    }

    public static void FairyAttackDrop() {
        current.PlayAudioEffect(current.fairyAttackDrop);
    }

    public static void FairyAttackExplosion() {
        current.PlayAudioEffect(current.fairyAttackExplosion);
    }

    public static void DragonFire() {
        current.PlayAudioEffect(current.dragonFire);
    }

    public static void PetSummon() {
        current.PlayAudioEffect(current.petSummon);
    }

    /// <summary>
    /// nowBoss records the wanted track, and bgmChange is raised only when it differs, so repeated
    /// calls don't restart the fade; a null clip is set directly with no fade.
    /// </summary>
    public static void BasicBGM() {
        current.CheckBgm();
        if (current.nowBoss) {
            current.bgmChange = true;
        }
        current.nowBoss = false;
        if (current.BGMAudio.clip == null) {
            current.BGMAudio.clip = current.BGMBasic;
        }
        if (!current.BGMAudio.isPlaying) {
            current.BGMAudio.Play();
        }
    }

    public static void BossBGM() {
        current.CheckBgm();
        if (!current.nowBoss) {
            current.bgmChange = true;
        }
        current.nowBoss = true;
        if (current.BGMAudio.clip == null) {
            current.BGMAudio.clip = current.BGMBoss;
        }
        if (!current.BGMAudio.isPlaying) {
            current.BGMAudio.Play();
        }
    }

    public static void StopBGM() {
        if (current.BGMAudio.isPlaying) {
            current.BGMAudio.Stop();
        }
    }

    void Start() {
    }

    void Update() {
        if (bgmChange) {
            if (!fadeOut) {
                // Fades out at 1 volume unit per second; below 0.1 the clip is swapped to match
                // nowBoss and the fade-in starts, so from 1.0 the swap comes after about 0.9 s.
                if (BGMAudio.volume < 1.1f) {
                    BGMAudio.volume -= Time.deltaTime;
                    if (BGMAudio.volume < 0.1f) {
                        fadeOut = true;
                        if (nowBoss) {
                            current.BGMAudio.clip = current.BGMBoss;
                        } else {
                            current.BGMAudio.clip = current.BGMBasic;
                        }
                        if (!current.BGMAudio.isPlaying) {
                            current.BGMAudio.Play();
                        }
                    }
                }
            } else {
                BGMAudio.volume += Time.deltaTime;
                if (BGMAudio.volume >= 1f) {
                    fadeOut = false;
                    bgmChange = false;
                }
            }
        }
    }
    public Toggle BgmOnBtn;

    public Toggle EffectOnBtn;

    private bool bgm_off {
        get {
            return PlayerPrefsX.GetBool(BGMOn);
        }
        set {
            PlayerPrefsX.SetBool(BGMOn, value);
        }
    }

    private bool effect_off {
        get {
            return PlayerPrefsX.GetBool(EffectOn);
        }
        set {
            PlayerPrefsX.SetBool(EffectOn, value);
        }
    }

    /// <summary>
    /// Shows the stored flags on the toggles, where isOn true stands for sound off, matching what
    /// BGM_on and EFFECT_on store.
    /// </summary>
    public static void SetSoundOnOffBtn() {
        current.BgmOnBtn.isOn = current.bgm_off;
        current.EffectOnBtn.isOn = current.effect_off;
    }

    /// <summary>
    /// Stores the flag and applies it to the music source at once; EFFECT_on needs no such step
    /// because PlayAudioEffect reads the flag on every play.
    /// </summary>
    public void BGM_on(bool on) {
        bgm_off = on;
        CheckBgm();
    }

    public void EFFECT_on(bool on) {
        effect_off = on;
    }

    /// <summary>
    /// Music is switched by enabling the AudioSource, not by stopping it, and clip and nowBoss are
    /// left unchanged.
    /// </summary>
    void CheckBgm() {
        if (!bgm_off) {
            BGMAudio.enabled = true;
        } else {
            BGMAudio.enabled = false;
        }
    }
}
