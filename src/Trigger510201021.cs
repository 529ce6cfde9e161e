using UnityEngine;

public class Trigger510201021 : BaseTrigger {
	
	bool entered = false;
	bool fadedIn = false;
	
	/// <summary>
	/// Starts the ambient loop at volume 0, so update can fade it in instead of it cutting in at
	/// full level.
	/// </summary>
	public override void onEnter(Collider collider){
		
		base.onEnter(collider);
		
		GameUtils.snd(SOUND.MAP11_AMBIENT).loop 	=  true;
		GameUtils.snd(SOUND.MAP11_AMBIENT).volume	= 0;
		GameUtils.snd(SOUND.MAP11_AMBIENT).Play();
		
		// Set only after Play, so update never fades a sound that has not started.
		this.entered	= true;
	}
	
	// Update is called once per frame
	public override void update() {
		
		base.update();
		// fadeSoundEx returns true once the volume reaches 1; after that, fadedIn stops further
		// fade calls for good.
		if( !fadedIn && entered)
			fadedIn	= GameUtils.fadeSoundEx(GameUtils.snd(SOUND.MAP11_AMBIENT), FADING.IN, 3.0f);
	}
	
}
