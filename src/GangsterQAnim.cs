/*
 * Plays legacy Animation clips by name on request from GangsterQ, whose callback is pointed at
 * playAnimByName in Awake. Reload and death clips play once and are latched by flags; Update sends
 * ReloadComplete once a reload stops playing, and keeps re-crossfading a looping clip until it is
 * seen playing.
 */
using UnityEngine;

public class GangsterQAnim : MonoBehaviour {

	private  string preAimName;
	private bool bReload = false;
	private bool bTest = false;
	public  bool bDeath = false;
	private AnimationState shoot;

	void Awake()
	{
		GetComponent<Animation>().Stop();
		GetComponent<Animation>().wrapMode = WrapMode.Loop;
		GangsterQ gq = gameObject.GetComponent<GangsterQ>();
		gq.callback = playAnimByName;
	}

	// Update is called once per frame
	void Update () {
		if(bReload)
		{
			if(!GetComponent<Animation>().isPlaying)
			{
				SendMessage("ReloadComplete", SendMessageOptions.DontRequireReceiver);
				bReload = false;
			}
		}
		if( bTest )
		{
			if(!GetComponent<Animation>().isPlaying)
			{
			  // Until the clip is seen playing, the last requested name is crossfaded again each
			  // frame.
			  GetComponent<Animation>().CrossFade(preAimName);
			}
			else
			{
			  bTest = false;	
			}
		}
	}
	
	public void playAnimByName(string animName)
	{
		preAimName = animName;
		if(animName.StartsWith("death") || animName.Contains("reload")) 
		{
			if(animName.Contains("reload"))
			{
				if(!bReload)
				{
					GetComponent<Animation>()[animName].wrapMode = WrapMode.Once;
					GetComponent<Animation>().CrossFade(animName);	
					bReload = true;
				}					
			}
			else
			{
				// bDeath is never reset in this class, so later death requests are ignored.
				if(!bDeath)
				{
					GetComponent<Animation>()[animName].wrapMode = WrapMode.Once;
					GetComponent<Animation>().CrossFade(animName);	
					bDeath = true;
				}					
			}
			bTest = false;
		}
		else
		{
			
			GetComponent<Animation>().wrapMode = WrapMode.Loop;
			GetComponent<Animation>().CrossFade(animName);
			bTest = true;
		}
	}
}
