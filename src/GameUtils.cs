using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class GameUtils
{
	public const int targetWidth = 1136;
	public const int targetHeight = 640;

	public const float soundDelta = 0.5f;

	public static bool isFullVersionResult;
	public static PURCHASE_RESULT purchaseResult;

	public static List<AudioSource> originalSounds;
	public static bool screenFaderStarted = false;
	private static Texture2D blackScreen;
	private static Texture2D loaderIcon;

	private static bool fadeToColorStarted = false;
	private static bool fadeToClearStarted = false;

	private static float alpha = 0f;
	private static float delta = 0f;
	private static float elapsedTime = -1f;

	private static float rotationAngle = 0f;
	private static float loaderSize = 128f;
	private static float step;

	static GameUtils()
	{
		blackScreen = new Texture2D(1, 1);
		Color[] blackPixel = blackScreen.GetPixels();

		for (int i = 0; i < blackPixel.Length; i++)
		{
			blackPixel[i] = Color.black;
		}

		blackScreen.SetPixels(blackPixel);
		blackScreen.Apply();

		loaderIcon = (Texture2D) Resources.Load("textures/gui/common/icon_loader", typeof(Texture2D));
	}

	public static void log (object msg)
	{
		if (Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.WindowsEditor)
		{
			Debug.Log(msg);
		}
		else if(Application.platform == RuntimePlatform.Android)
		{
			Game.jcUtil.CallStatic("log", msg);
		}
	}

	public static void LogDebug(object info)
	{
		Debug.Log (info);
	}

	#if UNITY_ANDROID
	public static int getDeviceWidth(AndroidJavaObject activity)
	{
		return Game.jcUtil.CallStatic<Int32>("getDeviceWidth", activity);
	}

	public static int getDeviceHeight(AndroidJavaObject activity)
	{
		return Game.jcUtil.CallStatic<Int32>("getDeviceHeight", activity);
	}

	#endif

	public static T[] concatArrays<T>(T[] x, T[] y)
	{
		if (x == null)
			throw new ArgumentNullException("x");
		
		if (y == null)
			throw new ArgumentNullException("y");
		
		int oldLen = x.Length;
		
		Array.Resize<T>(ref x, x.Length + y.Length);
		Array.Copy(y, 0, x, oldLen, y.Length);
		
		return x;
	}

	public static void toggle(ref bool val)
	{
		val = !val;
	}

	public static void reinit()
	{
		originalSounds = new List<AudioSource>();
		screenFaderStarted = false;
		fadeToColorStarted = false;
		fadeToClearStarted = false;
		alpha = 0f;
		delta = 0f;
		elapsedTime = -1f;
		rotationAngle = 0f;
		loaderSize = 128f;
	}

	public static AudioSource snd(SOUND sound)
	{
		return Map.get(sound).GetComponent<AudioSource>();
	}
	
	public static Animation anim(ENTITY entity)
	{
		return Map.get(entity).GetComponent<Animation>();
	}

	public static void play(SOUND sound)
	{
		Map.get(sound).GetComponent<AudioSource>().Play();
	}

	public static void play(SOUND sound, bool loop)
	{
		Map.get (sound).GetComponent<AudioSource>().loop = loop;
		Map.get(sound).GetComponent<AudioSource>().Play();
	}

	public static void playDelayed(SOUND sound, float time)
	{
		Map.get(sound).GetComponent<AudioSource>().PlayDelayed(time);
	}

	public static void stop(SOUND sound)
	{
		Map.get(sound).GetComponent<AudioSource>().Stop();
	}

	public static void animate(GameObject model, string animationName)
	{
		model.GetComponent<Animation>().Play(animationName); 
	}

	public static void animate(ENTITY entity, string animationName)
	{
		Map.get(entity).GetComponent<Animation>().Play(animationName);
	}

	public static void animateDelayed(ENTITY entity, string animationName)
	{
		Map.get(entity).GetComponent<Animation>().PlayQueued(animationName);
	}

	public static void stop(ENTITY entity)
	{
		Map.get(entity).GetComponent<Animation>().Stop();
	}

	public static IEnumerator wait(float sec)
	{
		float waitTime = Time.realtimeSinceStartup + sec;

		while(Time.realtimeSinceStartup < waitTime)
		{
			yield return null;
		}
	}

	public static bool timerDone(float waitTime, ref float timerTime)
	{
		if (timerTime > waitTime)
		{
			timerTime = 0f;
			return true;
		}
		
		timerTime += Time.deltaTime;
		return false;
	}

	public static void slidingDoorsOpenning(GameObject door1, GameObject door2)
	{
		door1.GetComponent<Animation>().Play("openning");
		door2.GetComponent<Animation>().Play("openning");
		play(SOUND.SLIDING_DOOR_OPENNING);
	}

	public static void slidingDoorsClosing(GameObject door1, GameObject door2)
	{
		door1.GetComponent<Animation>().Play("closing");
		door2.GetComponent<Animation>().Play("closing");
		play(SOUND.SLIDING_DOOR_CLOSING);
	}

	public static void slidingDoorsOpenning(ENTITY door1, ENTITY door2)
	{
		slidingDoorsOpenning(Map.get(door1), Map.get(door2));
	}
	
	public static void slidingDoorsClosing(ENTITY door1, ENTITY door2)
	{
		slidingDoorsClosing(Map.get(door1), Map.get(door2));
	}

	public static bool fadeOutAndStopSound(AudioSource sound, float timeLimit)
	{
		if (AudioListener.volume > 0.1f)
		{
			AudioListener.volume -= Time.deltaTime / timeLimit;
		}
		else
		{
			sound.Stop();
			return true;
		}

		return false;
	}

	public static bool fadeSound(AudioSource sound, FADING fadingType, float timeLimit, float targetVolume)
	{
		switch (fadingType)
		{
		case FADING.IN:
			
			if (sound.volume < targetVolume)
			{
				sound.volume += Time.deltaTime / timeLimit;
			}
			else
			{
				sound.volume = targetVolume;
				return true;
			}
			break;
			
		case FADING.OUT:
			
			if (sound.volume > targetVolume)
			{
				sound.volume -= Time.deltaTime / timeLimit;
			}
			else
			{
				sound.volume = targetVolume;
				return true;
			}
			break;
		}

		return false;
	}

	public static bool fadeSoundEx(AudioSource sound, FADING fadingType, float timeLimit)
	{
		switch (fadingType)
		{
		case FADING.IN:

			if (sound.volume < 1f)
			{
				sound.volume += Time.deltaTime / timeLimit;
			}
			else
			{
				sound.volume = 1f;
				return true;
			}
			break;
			
		case FADING.OUT:

			if (sound.volume > 0f)
			{
				sound.volume -= Time.deltaTime / timeLimit;
			}
			else
			{
				sound.volume = 0f;
				return true;
			}
			break;
		}

		return false;
	}

	public static void fadeOutSound(AudioSource sound, float delta, ref bool ready)
	{
		sound.volume -= delta * Time.deltaTime;

		if (sound.volume < 0.01f)
		{
			sound.Stop();
			ready = true;
		}
	}

	public static void fadeInSound(AudioSource sound, float delta, ref bool ready)
	{
		sound.volume += delta * Time.deltaTime;
		
		if (sound.volume > 0.99f)
		{
			ready = true;
		}
	}

	public static List<AudioSource> getCurrentlyPlayingSounds()
	{
		originalSounds.Clear();

		foreach(KeyValuePair<SOUND, GameObject> pair in Map.soundMap)
		{
			if (pair.Value.GetComponent<AudioSource>().isPlaying)
			{
				originalSounds.Add(pair.Value.GetComponent<AudioSource>());
			}
		}

		return originalSounds;
	}

	public static List<AudioSource> getCurrentlyPlayingSoundsEx(params SOUND[] soundsToExclude)
	{
		originalSounds.Clear();
		
		foreach(KeyValuePair<SOUND, GameObject> pair in Map.soundMap)
		{
			if (Array.IndexOf(soundsToExclude, pair.Key) < 0)
			{
				if (pair.Value.GetComponent<AudioSource>().isPlaying)
				{
					originalSounds.Add(pair.Value.GetComponent<AudioSource>());
				}
			}
		}
		
		return originalSounds;
	}

	public static void startSounds(List<AudioSource> sounds, PLAYBACK playbackType)
	{
		for(int i=0; i<sounds.Count; i++)
		{
			sounds[i].volume = 0f;

			if (playbackType == PLAYBACK.RESUME)
			{
				sounds[i].UnPause();
			}
			else if (playbackType == PLAYBACK.PLAY)
			{
				sounds[i].Play();
			}
		}
	}

	public static void pitchSounds(List<AudioSource> sounds, FADING fadingType, float swapTimeLimit)
	{
		for(int i=0; i<sounds.Count; i++)
		{
			if (fadingType == FADING.OUT)
			{
				if (sounds[i].pitch > -12f)
				{
					sounds[i].pitch -= Time.deltaTime / swapTimeLimit;
				}
			}
			else
			{
				if (sounds[i].pitch < 1f)
				{
					sounds[i].pitch += Time.deltaTime / swapTimeLimit;
				}
				else
				{
					sounds[i].pitch = 1f;
				}
			}
		}
	}

	public static void fadeSoundsEx(FADING fadingType, float timeLimit)
	{
		if (fadingType == FADING.OUT)
		{
			if (AudioListener.volume > 0f)
			{
				AudioListener.volume -= Time.deltaTime / timeLimit;
			}
		}
		else
		{
			if (AudioListener.volume < 1f)
			{
				AudioListener.volume += Time.deltaTime / timeLimit;
			}
		}
	}

	public static void fadeSounds(List<AudioSource> sounds, FADING fadingType, float timeLimit)
	{
		for(int i=0; i<sounds.Count; i++)
		{
			if (fadingType == FADING.OUT)
			{
				if (sounds[i].volume > 0f)
				{
					sounds[i].volume -= Time.deltaTime / timeLimit;
				}
			}
			else
			{
				if (sounds[i].volume < 1f)
				{
					sounds[i].volume += Time.deltaTime / timeLimit;
				}
			}
		}
	}

	public static void fadeSound(AudioSource sound, FADING fadingType, float timeLimit)
	{
		if (fadingType == FADING.OUT)
		{
			if (sound.volume > 0f)
			{
				sound.volume -= Time.deltaTime / timeLimit;
			}
		}
		else
		{
			if (sound.volume < 1f)
			{
				sound.volume += Time.deltaTime / timeLimit;
			}
		}
	}

	public static void stopSounds(List<AudioSource> sounds, PLAYBACK playbackType, FADING fadingType)
	{
		for(int i=0; i<sounds.Count; i++)
		{
			if (fadingType == FADING.OUT)
			{
				if (playbackType == PLAYBACK.PAUSE)
				{
					sounds[i].Pause();
				}
				else if (playbackType == PLAYBACK.STOP)
				{
					sounds[i].Stop();
				}
			}
			else
			{
				sounds[i].volume = 1f;
			}
		}
	}

	public static bool fadeToClear(GUI screen, float fadeSpeed, float targetAlpha)
	{
		if (!fadeToClearStarted)
		{
			Map.get(screen).GetComponent<UnityEngine.UI.Image>().enabled = true;
			Map.get(screen).GetComponent<UnityEngine.UI.Image>().color = new Color(Map.get(screen).GetComponent<UnityEngine.UI.Image>().color.r, Map.get(screen).GetComponent<UnityEngine.UI.Image>().color.g, Map.get(screen).GetComponent<UnityEngine.UI.Image>().color.b, 1.0f);
			fadeToClearStarted = true;
		}

		Map.get(screen).GetComponent<UnityEngine.UI.Image>().color = Color.Lerp (Map.get(screen).GetComponent<UnityEngine.UI.Image>().color, Color.clear, fadeSpeed * Time.deltaTime);
		
		if (Map.get(screen).GetComponent<UnityEngine.UI.Image>().color.a <= targetAlpha)
		{
			Map.get(screen).GetComponent<UnityEngine.UI.Image>().color = Color.clear;
			Map.get(screen).GetComponent<UnityEngine.UI.Image>().enabled = false;
			fadeToClearStarted = false;
			return true;
		}

		return false;
	}

	public static bool fadeToColor(GUI screen, float fadeSpeed, float targetAlpha, float startAlpha)
	{
		if (!fadeToColorStarted)
		{
			Map.get(screen).GetComponent<UnityEngine.UI.Image>().enabled = true;
			Map.get(screen).GetComponent<UnityEngine.UI.Image>().color = new Color(Map.get(screen).GetComponent<UnityEngine.UI.Image>().color.r, Map.get(screen).GetComponent<UnityEngine.UI.Image>().color.g, Map.get(screen).GetComponent<UnityEngine.UI.Image>().color.b, startAlpha);
			fadeToColorStarted = true;
		}
		
		Map.get(screen).GetComponent<UnityEngine.UI.Image>().color = Color.Lerp (Map.get(screen).GetComponent<UnityEngine.UI.Image>().color, Color.red, fadeSpeed * Time.deltaTime);
		
		if (Map.get(screen).GetComponent<UnityEngine.UI.Image>().color.a >= targetAlpha)
		{
			fadeToColorStarted = false;
			return true;
		}
		
		return false;
	}

	public static bool fadeToColor(GUI screen, float fadeSpeed, float targetAlpha)
	{
		return fadeToColor(screen, fadeSpeed, targetAlpha, 0f);
	}

	public static void disableTouchpad(GUI touchpad, bool flag)
	{
		if (touchpad == GUI.TOUCHPAD_ROTATE)
		{
			Map.get(touchpad).GetComponent<UnityStandardAssets.CrossPlatformInput.TouchPadRotate>().laxDisabled = flag;
		}
		else if (touchpad == GUI.TOUCHPAD_MOVE)
		{
			Game.stickDisabled = flag;
			Map.get(touchpad).GetComponent<UnityEngine.UI.Image>().enabled = !flag;
		}
	}

	public static bool screenFader(UnityEngine.UI.Image screen, float time, float startAlpha, float targetAlpha)
	{
		if (!screenFaderStarted)
		{
			screen.enabled = true;
			screen.color = new Color(screen.color.r, screen.color.g, screen.color.b, startAlpha);
			step = Math.Abs(targetAlpha - startAlpha) / time;
			screenFaderStarted = true;
			alpha = startAlpha;
		}
		
		delta = Time.deltaTime * step;
		
		if (targetAlpha > startAlpha)
		{
			if (alpha >= targetAlpha)
			{
				screenFaderStarted = false;
				return true;
			}
			alpha += delta;
		}
		else
		{
			if (alpha <= targetAlpha)
			{
				if (targetAlpha < 0.05f)
				{
					screen.enabled = false;
				}
				screenFaderStarted = false;
				return true;
			}
			alpha -= delta;
		}
		
		screen.color = new Color (screen.color.r, screen.color.g, screen.color.b, alpha);
		
		return false;
	}

	public static bool screenFader(GUI screen, float time, float startAlpha, float targetAlpha)
	{
		return screenFader(Map.get(screen).GetComponent<UnityEngine.UI.Image>(), time, startAlpha, targetAlpha);
	}

	public static void displayBlinkingIcon(GUI icon, float time, bool hideInTheEnd = true)
	{
		Game.displayBlinkingIcon(icon, time, hideInTheEnd);
	}

	public static void toast(GUI guiTexture, float toastTime, TOUCH_EVENT touchEventType = TOUCH_EVENT.NONE, bool playSound = true)
	{
		if (Game.displayToast && Game.hideToast)
		{
			return;
		}

		Game.toast(guiTexture, toastTime, touchEventType, playSound);
	}

	public static void showAlertIcon(bool flag)
	{
		Map.get(GUI.ICON_ALERT).GetComponent<UnityEngine.UI.Image>().enabled = flag;
	}

	public static void icon(GUI icon, bool visible)
	{
		Map.get(icon).GetComponent<UnityEngine.UI.Image>().enabled = visible;
	}

	public static void crouchEnterWithToast()
	{
		if (!Game.disableTriggerEnterExit)
		{
			showAlertIcon(true);
			Game.alertType = ALERT.CROUCH;
		}
	}
	
	public static void crouchExitWithToast()
	{
		if (!Game.disableTriggerEnterExit)
		{
			showAlertIcon(false);
			Game.alertType = ALERT.NONE;
			Player.crouch(false);
		}
	}
	
	public static void crouchEnter()
	{
		if (!Game.disableTriggerEnterExit)
		{
			if (!Player.crouching)
			{
				icon(GUI.ICON_CROUCH, true);
				Game.alertType = ALERT.CROUCH;
			}
		}
	}
	
	public static void crouchExit()
	{
		if (!Game.disableTriggerEnterExit)
		{
			icon(GUI.ICON_CROUCH, false);
			Game.alertType = ALERT.NONE;
			Player.crouch(false);
		}
	}

	public static void crouchEnterPath()
	{
		if (!Game.disableTriggerEnterExit)
		{
			showAlertIcon(true);
			Game.alertType = ALERT.CROUCH;
		}
	}
	
	public static void crouchExitPath()
	{
		if (!Game.disableTriggerEnterExit)
		{
			showAlertIcon(false);
			Game.alertType = ALERT.NONE;
			Player.crouch(false);
		}
	}

	public static void alertOn(ALERT type, bool showToast)
	{
		if (showToast)
		{
			toast(GUI.TOAST_CROUCH, 2, TOUCH_EVENT.ICON_ALERT_DOWN, false);
		}
		
		showAlertIcon(true);
		Game.alertType = type;
	}

	public static void alertOff(bool showToast)
	{
		if (showToast)
		{
			Game.displayToast = false;
			Game.hideToast = true;
		}
		
		showAlertIcon(false);
		Game.alertType = ALERT.NONE;
	}

	public static void loadMap(int mapID)
	{
		Config.currentMapID = mapID;
		Application.LoadLevel("loader");
	}

	public static void displayLoadingIcon()
	{
		UnityEngine.GUI.matrix = Matrix4x4.identity;
		UnityEngine.GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), blackScreen, ScaleMode.StretchToFill);

		rotationAngle += Time.deltaTime * 360f;

		if (rotationAngle > 360f)
		{
			rotationAngle = 0f;
		}
		
		GUIUtility.RotateAroundPivot(rotationAngle%360, new Vector2(Screen.width / 2f, Screen.height / 2f));
		UnityEngine.GUI.DrawTexture(new Rect(Screen.width / 2 - loaderSize / 2f, Screen.height / 2 - loaderSize / 2f, loaderSize, loaderSize), loaderIcon, ScaleMode.StretchToFill);
	}

	public static void applyAnimationSpeed(float speed, ENTITY entity)
	{
		applyAnimationSpeed(speed, Map.get(entity));
	}

	public static void applyAnimationSpeed(float speed, GameObject entity)
	{
		foreach(AnimationState anim in entity.GetComponent<Animation>())
		{
			anim.speed = speed;

			if (speed < 0)
			{
				anim.time = anim.length;
			}
		}
	}

	public static bool playerFacingObject(GameObject targetObject, GameObject player)
	{
		Ray ray = new Ray(player.transform.position, player.transform.forward);
		
		RaycastHit hit;
		
		if (Physics.Raycast(ray, out hit, 10f))
		{
			if (hit.collider.name.Equals(targetObject.name))
			{
				return true;
			}
		}
		
		return false;
	}

	public static string getCurrentClipName(Animation anim)
	{
		foreach (AnimationState animState in anim)
		{
			if (animState.enabled)
			{
				return animState.name;
			}
		}

		return null;
	}

	public static bool fadeOutAnimation(AnimationState clip, float timeLimit)
	{
		if (clip.speed > 0f)
		{
			clip.speed -= Time.deltaTime / timeLimit;
		}
		else
		{
			clip.speed = 0f;
			return true;
		}
		
		return false;
	}

	public static bool getVersion(string caller)
	{
		if (Application.platform == RuntimePlatform.Android)
		{
			Game.joMainActivity.Call("checkFullVersion", caller);
			return false;
		}
		else if (Application.platform == RuntimePlatform.WindowsEditor) 
		{
			return true;
		}		

		return false;		
	}

	public static void onBuy()
	{
		if (Application.platform == RuntimePlatform.Android)
		{
			Game.joMainActivity.Call("onBuy");
		}
	}

	public void setAccountName(string accountName)
	{
	}

	public static void alert(string msg)
	{
	
	}

	public static MAP_STATUS[] getMapStatusArray()
	{
		MAP_STATUS[] mapStatuses = new MAP_STATUS[12];
		for(int i=0; i<12; i++)
		{
			mapStatuses[i] = Preferences.get(i);
		}

		return mapStatuses;
	}

	public static int[] convertMapStatusArrayToIntArray(MAP_STATUS[] mapStatuses)
	{
		int[] mapStatusesInt = new int[12];
		for (int i=0; i<12; i++)
		{
			mapStatusesInt[i] = mapStatuses[i].GetHashCode();
		}

		return mapStatusesInt;
	}

	public static void updateMapStatusArray(List<KeyValuePair<int, MAP_STATUS>> mapStatuses)
	{
		foreach(KeyValuePair<int, MAP_STATUS> pair in mapStatuses)
		{
			int key = pair.Key;
			MAP_STATUS value = pair.Value;

			Preferences.set(key, value);
		}

		Preferences.save();
	}

	public static void checkMapStatusArray()
	{
		if (!Preferences.hasKey("map" + 0))
		{
			Preferences.set(0, MAP_STATUS.UNLOCKED);
			Preferences.set(1, MAP_STATUS.UNLOCKED);
			Preferences.set(2, MAP_STATUS.UNLOCKED);

			for(int i=3; i<12; i++)
			{
				Preferences.set(i, MAP_STATUS.LOCKED);
			}
		}

		Preferences.save();
	}
}
