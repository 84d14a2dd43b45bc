/*
 * Collects its HeroTypeCell children once in Awake. It can slide its RectTransform horizontally so
 * that the cell at index currentEquip comes into view. ScrollToCell animates the x position with
 * iTween, which calls SetScrollPostion by name on each update.
 */
using UnityEngine;
using UnityEngine.UI;

public class EquipScrollView : MonoBehaviour {

	
	HeroTypeCell[] heroTypes;

	public ScrollRect scrollView;

	public RectTransform thisTransform;

	int currentEquip;

	public Color HiddenColor;
	public Material HiddenMaterial;

	void Awake()
	{
		heroTypes = gameObject.GetComponentsInChildren<HeroTypeCell>();
	}
	
	void Start () {
	
	}
	
	void Update () {
	
	}
	
	void OnEnable()
	{
		ScrollViewSetting();
		
	}
	
	void OnDisable()
	{
		
		
	}
	

	void ScrollViewSetting ()
	{
	}
	
	void ScrollToCell()
	{
		// Assumes equal-width cells. With a width of 1000 and 5 cells, each cell is 200 wide, cell
		// 2 starts at 400, and the content moves to -400.
		float cellWidth = thisTransform.sizeDelta.x / heroTypes.Length;
		float targetPos = cellWidth * currentEquip;
		
		// Stops any running tween so that two animations do not write the position at once.
		iTween.Stop(gameObject);
		
		iTween.ValueTo(gameObject, iTween.Hash("from", thisTransform.anchoredPosition.x,
		                                       "to", -targetPos,
		                                       "time", 0.8f,
		                                       "easetype", iTween.EaseType.easeOutExpo,
		                                       "onUpdate", "SetScrollPostion"));
		
	}
	
	void SetScrollPostion(float val)
	{
		thisTransform.anchoredPosition = new Vector2(val, 0f);
	}
	
	void find()
	{
	}
}
