/*
 * Drives one level-select button. SetLock or SetUnLock sets its look from level and starCount, and
 * OnClick starts the level only when it is unlocked, by writing it into the shared user data and
 * then loading the game scene.
 */
using UnityEngine;
using DarkTonic.MasterAudio;
using UnityEngine.UI;

public class LevelIcon : MonoBehaviour 
{
	public Text levelText;
	public Text lockLevelText;
	public Image lockimage;
	public Image[] stars;
	public Image star;
	public int level;
	public int starCount;
	public bool islock;

	void Start () {
	
	}
	
	public void SetLock()
	{
		islock=true;
		levelText.text=string.Empty+level;
		lockLevelText.text=string.Empty+level;
		levelText.enabled=false;
		lockimage.gameObject.SetActive(true);
		star.transform.localScale=Vector3.zero;
	}

	public void SetUnLock()
	{
		islock=false;
		lockimage.gameObject.SetActive(false);
		star.transform.localScale=Vector3.one;
		levelText.text=string.Empty+level;
		levelText.enabled=true;
		// Shows only the first starCount stars; for example, a starCount of 2 with three star
		// images enables the first two and hides the third.
		for(int i=0;i<stars.Length;i++)
		{
			if(i<starCount)
				stars[i].enabled=true;
			else
				stars[i].enabled=false;
		}
	}

	public void OnClick()
	{
		MasterAudio.PlaySound("Menu_Click01");
		
		if(!islock)
		{
			Main.Sington().GetUserData().nowlevel=level;
			Loading.LoadScene("ingame","Loading");
		}
	}
}
