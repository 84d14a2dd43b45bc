/*
 * Coordinates five parallax background layers. Each scroll step moves the layers different
 * distances over the same time. When an enemy-down event fires, it shows a stage-change overlay,
 * swaps the theme on every tenth stage behind that overlay, and hides the overlay after three
 * seconds. A theme is chosen by index among ThemeObject's BackgroundTheme children, or replaced by
 * TournamentTheme in a tournament. Its sprites, light colour and one weather effect are then
 * pushed to the layers, floor tiles and effect objects.
 */
using UnityEngine;

public class BackgroundScrollControl : MonoBehaviour {
	public BackgroundScroll FloorScroll;
	public BackgroundScroll WallScroll;
	public BackgroundScroll FenceScroll;
	public BackgroundScroll LandScroll;
	public BackgroundScroll SkyScroll;
	public GameObject StageImageChangeData;
	
	private bool ScrollStart = false;

	[HideInInspector]
	public float speed = 0f;
	public GameObject FloorObject;
	private SpriteRenderer[] FloorSprites;
	public Transform EffectObject;
	public GameObject[] Effects;
	public GameObject ThemeObject;
	private BackgroundTheme[] Themes;
	public BackgroundTheme TournamentTheme;
	public SpriteRenderer[] FloorObjects;
	public Sprite NomalFloor;
	public Sprite TournamentFloor;
	// Use this for initialization
	void Awake () {
		FloorSprites = FloorObject.GetComponentsInChildren<SpriteRenderer>();
		// Theme indices follow child order, so the children must be arranged in stage order.
		Themes = ThemeObject.GetComponentsInChildren<BackgroundTheme>();
	}
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	private void GetTheme()
	{
		
	}
	public void ScrollBackground()
	{
		// Nearer layers travel farther in the same 2.5 seconds (3, 3, 2, 0.5, 0.25), which creates
		// the parallax depth.
		FloorScroll.MoveNextScroll(3.0f,2.5f);
		FenceScroll.MoveNextScroll(3.0f,2.5f);
		WallScroll.MoveNextScroll(2.0f,2.5f);
		LandScroll.MoveNextScroll(0.5f,2.5f);
		SkyScroll.MoveNextScroll(0.25f,2.5f);
	}
	private void OnEnable()
	{
		// Unsubscribing in OnDisable keeps the static event from calling a disabled control.
		EnemyControl.enemyDownEvent += StageChange;
	}
	
	private void OnDisable()
	{
		EnemyControl.enemyDownEvent -= StageChange;
	}
	public void StageChangeAction()
	{
		StageImageChangeData.SetActive(true);
		// GC.Collect is called midway through the three-second overlay.
		Invoke("GCCollect",1.5f);
		Invoke("deactiveStageImageChange",3.0f);
	}
	void GCCollect()
	{
		System.GC.Collect();
	}
	public void StageChange()
	{
		// During the tutorial, no overlay or theme change happens until the ending has been shown.
		if(GameData.CurrentStage == Stage2.TUTORIAL && TutorialChat.EndingShowed == false)
		{
			return;
		}
		
		StageImageChangeData.SetActive(true);
		
		Invoke("deactiveStageImageChange",3.0f);
		// The swap at 1.1 seconds happens while the overlay is still up, since the overlay hides
		// at 3 seconds.
		Invoke("WallChange",1.1f);
	}
	public void CurrentWallSetting()
	{
		int stage = (int)GameData.CurrentStage;
		int wallID = 0;
		// Stages 1 to 10 give theme 0; above that, (stage - 1) / 10 is used, so stage 11 gives 1,
		// stage 20 gives 1 and stage 21 gives 2.
		if(stage > 10)
		{
			wallID = (stage - 1)/10;
		}
		changeBackgrounds(wallID);
	}
	public void WallChange()
	{
		int stage = (int)GameData.CurrentStage;
		int wallID = 0;
		// Only multiples of ten change the theme, to stage / 10: stage 30 gives theme 3, and stage
		// 31 leaves the background as it is.
		if(stage%10 == 0)
		{
			wallID = stage/10;
			changeBackgrounds(wallID);
		}
	}
	public void ChangeTournamentBackground()
	{
		changeBackgrounds(0);
	}
	void changeBackgrounds(int back)
	{
		if(back >= 100)
		{
			// Indices of 100 and above wrap around, so 123 becomes 23.
			back %= 100;
		}
		EffectObject.localPosition = Vector3.zero;
		BackgroundTheme theme = Themes[back];
		Sprite floorSprite = NomalFloor;
		// In a tournament, the tournament theme and floor replace the chosen ones whatever the
		// index.
		if(TournamentData.NowTournament)
		{
			theme = TournamentTheme;
			floorSprite = TournamentFloor;
		}
		for(int i = 0; i < FloorObjects.Length; i++ )
		{
			SpriteRenderer floor = FloorObjects[i];
			floor.sprite =floorSprite;
		}
		
		Color lightColor = theme.LightColor;
		
		//change wall-->
		if(theme.noSky)
		{
			SkyScroll.SetEnable(false);
		}else
		{
			SkyScroll.ChangeWall(theme.Sky, Color.white);
			SkyScroll.SetEnable(true);
		}
		
		if(theme.noWall)
		{
			WallScroll.SetEnable(false);
		}else
		{
			WallScroll.ChangeWall(theme.Walls, lightColor);
			WallScroll.SetEnable(true);
		}
		
		if(theme.noFence)
		{
			FenceScroll.SetEnable(false);
		}else
		{
			FenceScroll.ChangeWall(theme.Fences, lightColor);
			FenceScroll.SetEnable(true);
		}
		// The landscape has no enable switch and always receives new sprites.
		LandScroll.ChangeWall(theme.LandScape, lightColor);
		
		//floor 
		for(int i = 0; i < FloorSprites.Length; i++)
		{
			SpriteRenderer renderer = FloorSprites[i];
			renderer.color = lightColor;
		}
		
		//active effect-->
		BackgroundTheme.EffectType effectType = theme.effectType;
		// EffectType.none is 0, so effectid becomes -1, matches no index and turns every effect
		// off. Rain (1) turns on Effects[0], so Effects must follow the enum order after none.
		int effectid = (int)effectType - 1; //enum first value is none... others are renmains!!
		for(int i = 0; i < Effects.Length; i++)
		{
			GameObject effect = Effects[i];
			if(i == effectid)
			{
				effect.SetActive(true);
			}else
			{
				effect.SetActive(false);
			}
		}
	
		
	}

	
	//hero died->
	void HeroDied () {
	}

	void deactiveStageImageChange()
	{
		StageImageChangeData.SetActive(false);
	}
}
