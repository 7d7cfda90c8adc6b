/*
 * Holds cross-scene game state in a single lazily created object that is not a MonoBehaviour, so
 * scene loads do not destroy it. Values such as gamelevel and the result flags therefore carry
 * from the selection scene into play. Scripts read and write its public fields directly through
 * Instance. The flags act as signals: one script sets a flag, and the script that polls it clears
 * it.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameManager
{
	private static GameManager instance;

	public bool isbubble=true;
	public bool isshower;
	//sprite current selected
	public int i_SelectedLevel=1;
	public int i_SelectedFrame=0;
	public int i_SelectedBackground=0;
	//selectiion print
	public bool b_isFrameSelected;
	public bool b_isBackgroundSelected;
	public GameObject IndicationHand;
	private GameObject gameSound;
	public bool b_isHairButtonClicked;
	public bool b_isHatSelected;
	public bool b_isDressSelected;
	public bool b_isMufflerSelected;
	public bool b_isBraceletSelected; // BANGLE
	public bool b_isOtherstuffSelected; //WATCH
	public bool b_isGlassesSelected;

	
	public bool b_isTextureSelected;
	public bool b_isBorderSelected;
	
	public int i_SelectedBRACELET=1;
	
	public int i_SceneNo = 1;


	public int i_Selecteddimoned=1;
	public int i_Selectedflower=1;
	public int i_Selectedring=1;
	public int i_Selectednailart=1;
	public int i_Selectednailpolish;
	public int i_Selectedxpression=1;
	public int i_SelectedBorder=1;
	public int i_SelectedTexture=1;
	
	/// <summary>
	/// While true, MainMenu's guarded handlers do nothing. Opening the exit dialog or the mode
	/// panel sets it, and the exit dialog's no button clears it.
	/// </summary>
	public bool ismenuclickable;
	
	public float f_MixingAlpha;
	
	public ParticleSystem BubbleParticalsystem;
	
	public GameObject pizzaboy;
	public GameObject pizzacam;
	public bool readytodrag;
	public GameObject buttonsDressup;
	public bool stop;
	/// <summary>
	/// Starts true, so a play scene must clear it before its first check; Controlls.Start does
	/// this.
	/// </summary>
	public bool gamewin=true;
	public bool firsthand;
	public bool secondhand;
	public bool cambtnpress;
	public int numofchicken;
	public int numofchickenkill;
	public GameObject AnimMixing;
	public GameObject Mixture;
	public GameObject Blender;
	public GameObject CreamOnShlf;
	public GameObject EggOneOnShlf;
	public GameObject EggTwoOnShlf;
	public GameObject SugarOnShlf;
	public GameObject MilkOnshlf;
	public GameObject MilkInb;
	public GameObject CreamInb;
	public GameObject EggOneInb;
	public GameObject EggTwoInb;
	public GameObject SugarInb;
	public GameObject AnimMilk;
	public GameObject AnimSugar;
	public GameObject MixingSceneButtonNext;
	public GameObject SoundWater;
	public GameObject SoundSalt;
	public GameObject NextButtonFillingScene;
	public GameObject BtnHome;
	public GameObject pizzacam1;
	public GameObject pizzaboy1;
	public GameObject pizzacam2;
	public GameObject pizzaboy2;
	public GameObject pizzacam3;
	public GameObject pizzaboy3;
	public int counterAds;
	public int counterAdsselection=1;
	public bool clickable;
	public bool islevelgameover;
	/// <summary>
	/// Set true while a level runs; StopGame sets it false while play is frozen.
	/// </summary>
	public bool timerStart;
	public GameObject CreamOnScoop;
	public GameObject CreamOnScoopSec;
	public bool levelcomplete;
	public GameObject ScoopEmpty;
	public GameObject ScoopEmptySec;
	public GameObject Scoop1;
	public GameObject Scoop2;
	public GameObject Hand;
	public GameObject MyObject;
	public GameObject BowlFillingNext;
	public GameObject TapToEatText;
	/// <summary>
	/// Set to request the loss dialog; Controlls.Update handles it and clears it.
	/// </summary>
	public bool gameover;
	public string s_DialogObjectName = string.Empty;
	public bool condtiongameover=true;
	public tk2dSprite _SMixture;
	public tk2dSpriteAnimator _SAMixing;
	public tk2dSpriteAnimator _SABlender;
	public GameObject creamonhand1;

	public float counter=1;
	public float counterc = 1;
	/// <summary>
	/// The current level, counted from 1. SelectioScript sets it before loading, and
	/// Controlls.gamewin raises it after a win. Controlls indexes its arrays with gamelevel-1.
	/// </summary>
	public int gamelevel=1;
	public bool shoot=true;
	public List<GameObject> vegetableList;
	public bool b_IsDialogClicked = false;



	/// <summary>
	/// Private, so Instance is the only way to get an object.
	/// </summary>
	private GameManager()
	{
	}
	public static GameManager Instance
	{
		get{
			// Created on first access; later calls return the same object.
			if(instance == null){
				instance = new GameManager();
			}
			return instance;
			
		}
	}
	
	
	
}
