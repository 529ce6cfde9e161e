using System;
using System.Collections;
using UnityEngine;
using InControl;

[RequireComponent(typeof(LineRenderer))]
public class LightningFX : MonoBehaviour {  
	public int NumberOfSegments = 12;
	public float Randomness = 0.01f;
	public float Radius = 10f;
	public float Duration = 1f;
	public float FrameRate = 10f;
	public bool FadeOut = true;
	public Color StartColor = Color.white;
	public Color EndColor = Color.white;
	public Transform EndPoint;
	
	private Vector2 midPoint;
	private float maxZ;
	private float timer;
	private float originalFrameRate;
	
	private LineRenderer lineRenderer;
	private GameObject endGameObject;
	private int vertCount;

	private bool timeWasChanged;
	
	private float time;
	
	void Start() {
		originalFrameRate = FrameRate;
		
		lineRenderer = GetComponent<LineRenderer> ();
		
		lineRenderer.useWorldSpace = false;
		
		lineRenderer.SetColors (StartColor, EndColor);
		
		// Create an end point if we need one
		if (EndPoint == null) {
			endGameObject = new GameObject ("EndPoint");
			
			EndPoint = endGameObject.transform;
		}
		
		transform.LookAt (EndPoint);
		
		// Check if we need to do animation
		if (FrameRate > 0) {
			StartCoroutine(AnimateLightning());
		} else {
			RenderLightning();
		}
	}

	// Render a new frame of the lightning
	public void RenderLightning() {
		// A still time state freezes the current shape by skipping regeneration.
		if(Game.timeState == Game.TIME.STILL) {
			return;
		}

		if (vertCount != NumberOfSegments) {
			lineRenderer.SetVertexCount(NumberOfSegments);
			
			vertCount = NumberOfSegments;
		}
		
		// Create a random point close to the line start point
		midPoint = UnityEngine.Random.insideUnitCircle * Radius;
		
		// The line runs along local Z, since Start and Update turn this object toward EndPoint.
		maxZ = (EndPoint.position - transform.position).magnitude;
		
		// Generate a bezier curve for the line in the form :
		//  start at 0.0, travel towards midpoint, end at midpoint, travel towards endpoint
		// With a "Randomness" factor to give it the jagged look
		for (int i = 1; i < NumberOfSegments - 1; i++) {         
			// Where are we on the line
			float f = (float)i * maxZ / (NumberOfSegments - 1);
			
			// What is the bezier point of that Z position on the line?
			float bezX = -midPoint.x * f * f / (2 * maxZ) + f * midPoint.x / 2;
			float bezY = -midPoint.y * f * f / (2 * maxZ) + f * midPoint.y / 2;
			
			// Add a random offset to the bezier curve
			lineRenderer.SetPosition (i, new Vector3 (bezX + UnityEngine.Random.Range (Randomness, -Randomness), 
			                                          bezY + UnityEngine.Random.Range (Randomness, -Randomness), f));
		}
		
		// Override the middle points set earlier with start and end points
		lineRenderer.SetPosition (0, Vector3.zero);
		lineRenderer.SetPosition (NumberOfSegments - 1, new Vector3 (0, 0, maxZ));
	}
	
	// Animate lightning by rendering a new frame after the correct delay given by FrameRate
	public IEnumerator AnimateLightning() {
		// The coroutine ends once FrameRate drops to zero or below, and later increases do not
		// restart it.
		while (FrameRate > 0) {
			RenderLightning();
			// With FrameRate 10 a new shape is drawn every 0.1 seconds.
			yield return new WaitForSeconds (1 / FrameRate);
		}
	}
	
	void Update() {
		if(Game.changingTime) {
			if(!timeWasChanged) {
				timeWasChanged = true;
			}

			// The step interval uses the starting rate, so every step waits the same time however
			// far the rate has moved.
			if(GameUtils.timerDone (Game.swapTimeLimit/originalFrameRate, ref time)) {
				// Stopping never lowers the rate below 1, which keeps the wait 1/FrameRate finite.
				if(Game.timeState == Game.TIME.STOPPING && FrameRate > 1f) {
					FrameRate--;
				}  else if (Game.timeState == Game.TIME.RESUMING) {
					FrameRate++;
				}
			}
		} else if (timeWasChanged && Game.timeState == Game.TIME.RUNNING) {
			timeWasChanged = false;
			FrameRate = originalFrameRate;
		}
		
			
		if(Game.timeState == Game.TIME.STILL) {
			FrameRate = 1f;
		}
		transform.LookAt (EndPoint);
		
		lineRenderer.SetColors (StartColor, EndColor);
		
		// Limit the time that the effect is active
		if (timer < Duration) {
			timer += Time.deltaTime;
			
			// Fade out the line if FadeOut is true
			if (FadeOut) {
				// The alpha is lerped from its own fading value, so it falls faster than a
				// straight line and is zero when timer reaches Duration.
				StartColor.a = Mathf.Lerp(StartColor.a, 0, timer / Duration);
                EndColor.a = Mathf.Lerp(EndColor.a, 0, timer / Duration);
			}
			
			// Destroy the LightningFX when Duration has been reached
			if (timer >= Duration) {
				// A generated end point is removed too, but an EndPoint given in the inspector is
				// left alone.
				if (endGameObject != null) {
					Destroy(endGameObject);
				}
				Destroy(gameObject);
			}
		}
	}
}
