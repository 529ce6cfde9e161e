/*
 * Turns Unity trigger enter and exit events into state changes handled in Update, so subclasses
 * get onEnter or onExit once per change. Changes apply only while Game.timeState is not STILL, and
 * a new one waits until queryTransitionState reports the last transition finished.
 */
using UnityEngine;

public class BaseTrigger : MonoBehaviour 
{
	protected enum STATE
	{
		NONE,
		ENTERED,
		EXITED,
	}

	protected STATE nextState;
	protected STATE thisState;
	private bool checkTransition;
	protected Collider colliderObject;
	/// <summary>
	/// Starts true so the first change is not blocked.
	/// </summary>
	bool transitionFinished = true;
	
	//-------------------------------------------------------
	void OnTriggerEnter(Collider other)
	{
		nextState = STATE.ENTERED;
		// Only the latest event and collider are kept: enter then exit in one frame yields just
		// EXITED.
		colliderObject = other;
	}
	
	//-------------------------------------------------------
	void OnTriggerExit(Collider other)
	{
		nextState = STATE.EXITED;
		colliderObject = other;
	}

	//-------------------------------------------------------
	void Update()
	{
		if(Game.timeState != Game.TIME.STILL)
		{
			// TRIGGER CODE
			if(transitionFinished && nextState != thisState)
			{
				thisState = nextState;
				checkTransition = true;
				switch(thisState)
				{
					case STATE.ENTERED: 
						onEnter(colliderObject);
						break;
					
					case STATE.EXITED: 
						onExit(colliderObject);
						break;
				}
			}	
			
			if(checkTransition)
			{
				// The base version returns false, so later changes stay blocked unless a subclass
				// returns true.
				transitionFinished = queryTransitionState();
				if(transitionFinished)
				{
					checkTransition = false;
				}
			}
		}
		
		// Runs every frame, even while time is STILL.
		update();
	}
	
	public virtual void onEnter(Collider collider)
	{
	}
	
	public virtual void onStay(Collider collider)
	{
	}
	
	public virtual void onExit(Collider collider)
	{
	}
	
	public virtual void update()
	{
	}
		
	public virtual bool queryTransitionState()
	{
		return false;
	}
	
	
}
