/*
 * Subclass of HeroTypeSetting that EquipScrollView collects from its children.
 */
using UnityEngine;
using UnityEngine.UI;

public class HeroTypeCell : HeroTypeSetting {

}
