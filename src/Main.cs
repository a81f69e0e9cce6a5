/*
 * Holds the persistent game object that loads the GDE data in Awake and serves level and user
 * records from it. Sington creates this object on first use and keeps it across scene loads.
 * Update opens a single exit prompt when Escape is pressed outside the loading and game scenes.
 */
using UnityEngine;
using System.Collections.Generic;
using GameDataEditor;

public class Main : ZallalinComponent
{
	
	public int nowCoins;

	public int nowLevel=1;

	private GDEUserDataData _userData;
	
	public bool isfirstgame=true;
	// Use this for initialization
	void Awake()
	{
		GDEDataManager.Init("gde_data");
	} 
	public Dictionary<string,object> GetGameDate()
	{
		return GDEDataManager.DataDictionary;
	}

	public List<string> GetKeysBySchema(string schemaName)
	{
		List<string> keys;
		GDEDataManager.GetAllDataKeysBySchema(schemaName,out keys);

		return keys;
	}
	
	public GDELevelDataData GetNowLevelData(int levelIndex)
	{
		GDELevelDataData levelData;
		GetGameDate().TryGetCustom("level"+levelIndex, out levelData);
		return levelData;
	}
	
	public GDEUserDataData GetUserData()
	{
		// The user record is fetched once and then reused, and it is fetched again only when it is
		// missing or its Key is empty.
		if(_userData==null || string.IsNullOrEmpty(_userData.Key))
		{
			GetGameDate().TryGetCustom("UserData", out _userData);
		}
		
		return _userData;
	}
	
	void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape ))
		{
			if(Application.loadedLevelName=="Loading"||Application.loadedLevelName=="ingame")
			{
				return;
			}
			// The spawned prompt is renamed ExitGame so that this Find detects it and repeated
			// Escape presses open no second prompt.
			if(GameObject.Find("ExitGame")==null)
			{
				ZallalinSDK.Instance().ShowInterstisialAdmob("");		
				ZallalinSDK.Instance().change_priority(1);
				(Instantiate(Resources.Load("ExitGame"))as GameObject).name="ExitGame";	
			}	
		}
	}
	
	static Main mainSington;
	public static Main Sington()
	{
		if(mainSington==null)
		{
			GameObject obj=new GameObject();
			obj.name="Main";
			DontDestroyOnLoad(obj);
			mainSington=obj.AddComponent<Main>();
			return mainSington;
		}
		return mainSington;
	}
}
