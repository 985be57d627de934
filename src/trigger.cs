using UnityEngine;


public class trigger : MonoBehaviour
{
	public enum Mode
	{	Activate,
		Deactivate,
		Destroy,
		Jump,
		Replicate,
		Enable,
		Animate,
		StayOn,
        NextLevel,
        ReverseStayOn,
        Checkpoint
	}
	
	private playerMovement player;
	public Mode action = Mode.Activate;
	public Object target;  // optional, is this object is null - act on self instead
	public GameObject source;  // optional, the only activator this trigger responds to
	public bool repeatTrigger = false;  // can the trigger  be invoked repeatedly, or just once?
	public float jumpForceMultiplier = 1.0f;
	public int triggerCount = 1;  // how many activators are required to activate this trigger?
	
	void Awake()
	{
		// Needs an object tagged Player that has playerMovement, or Awake throws.
		player = GameObject.FindGameObjectWithTag("Player").GetComponent<playerMovement>();
	}
	
	void ActivateTrigger(Collider activator)
	{
		// Repeating triggers also run it every physics step from OnTriggerStay. Without
		// repeatTrigger it acts only on the entry that brings the count to exactly 0.
		triggerCount--;
		
		if (triggerCount == 0 || repeatTrigger)
		{
			// get the target gameObject - by default (if no target specified), or if target has no gameObject component - apply to this gameObject (lets you have continous triggers, ie water that kills players)
			Object activationTarget = (target != null) ? target : gameObject;  // store the target in a temporary variable
			// A target that is neither a GameObject nor a Behaviour leaves targetGameObject null.
			Behaviour component = activationTarget as Behaviour;  // if target was a component (has enabled property) then store reference in the 'component' variable, otherwise this will be null
			GameObject targetGameObject = activationTarget as GameObject;
			if (component != null) targetGameObject = component.gameObject;

			
		switch (action)
		{
			case Mode.Activate:  // if no source, this will activate the objec unconditionally.  If source specified, will only activate if trigger activated by source s
				if (source != null) {
					if (activator.transform == source.transform) targetGameObject.SetActive(true);
				} else targetGameObject.SetActive(true);

				break;
			
			case Mode.Deactivate:
				targetGameObject.SetActive(false);
				break;
			
			case Mode.Destroy:
				// Does nothing without source: contact by source respawns the player, any other
				// activator destroys target.
				if (source != null) {
					if (activator.transform == source.transform) player.Respawn();
					else 
						if (target != null)
							Destroy(target);
				}
				break;
			
			case Mode.Jump:
				// Ignores the activator, so any collider launches the player.
				player.verticalVelocity = player.jumpForce * jumpForceMultiplier;
				player.ProcessMovement();
				break;
			
			case Mode.Replicate:
				if (source != null) {
					// Replaces the target with a copy of source at the same position and rotation.
					Instantiate(source, targetGameObject.transform.position, targetGameObject.transform.rotation);
					Destroy (targetGameObject);
				}
				break;
			
			case Mode.Enable:
				if (component != null) component.enabled = true;
				break;
			
			case Mode.Animate:
				targetGameObject.animation.Play();
				break;
			case Mode.StayOn:
				if (source != null) {
					if (activator.transform == source.transform) targetGameObject.SetActive(true);
				} else targetGameObject.SetActive(true);
				break;
            case Mode.NextLevel:
				// Needs a next scene in the build list; lives is still reset after this call.
				Application.LoadLevel(Application.loadedLevel + 1);
                player.lives = 3;  
				break;
			case Mode.ReverseStayOn:
				targetGameObject.SetActive(false);
				break;
			case Mode.Checkpoint:
				if (activator.transform == player.gameObject.transform) {
					// Saves the player's own position at contact, not the trigger's.
					player.spawningPosition = activator.transform.position;
				}
				break;
		}
		}
	}
	
	void  DeactivateTrigger(Collider activator)
	{
		// Does not decrement; one-shot triggers act here only while the count is exactly 0.
		if (triggerCount == 0 || repeatTrigger)
		{
			// get the target gameObject - by default (if no target specified), or if target has no gameObject component - apply to this gameObject (lets you have continous triggers, ie water that kills players)
			Object activationTarget = (target != null) ? target : gameObject;  // store the target in a temporary variable
			Behaviour component = activationTarget as Behaviour;  // if target was a component (has enabled property) then store reference in the 'component' variable, otherwise this will be null
			GameObject targetGameObject = activationTarget as GameObject;
			if (component != null) targetGameObject = component.gameObject;
			
		switch (action)
		{
		case Mode.StayOn:
			if (source != null) {
				if(activator.transform == source.transform) targetGameObject.SetActive(false);
			}  else targetGameObject.SetActive(false);
			break;
			
		case Mode.ReverseStayOn:
				targetGameObject.SetActive(true);
				break;
		}
		}
	}
	
	
	void OnTriggerEnter(Collider other)
	{
		ActivateTrigger(other);
	}
	
	void OnTriggerExit(Collider other)
	{
		DeactivateTrigger(other);
	}
	
	/// <summary>
	/// A repeating trigger calls ActivateTrigger each physics step while inside, so Jump is hit
	/// repeatedly; one-shot triggers count entries only.
	/// </summary>
	void OnTriggerStay(Collider other)
	{
		if (repeatTrigger) ActivateTrigger(other);
	}
	

}
