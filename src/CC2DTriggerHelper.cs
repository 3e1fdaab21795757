/*
 * Forwards 2D trigger enter, stay and exit events to a parent CharacterController2D, passing on
 * only colliders that are themselves triggers.
 */
using UnityEngine;

public class CC2DTriggerHelper : MonoBehaviour
{
	private CharacterController2D _parentCharacterController;
	
	/// <summary>
	/// Must be called before any trigger event arrives, because each forwarding method uses the
	/// stored reference directly.
	/// </summary>
	public void setParentCharacterController( CharacterController2D parentCharacterController )
	{
		_parentCharacterController = parentCharacterController;
	}
	
	
	void OnTriggerEnter2D( Collider2D col )
	{
		if( col.isTrigger )
			_parentCharacterController.OnTriggerEnter2D( col );
	}
	
	
	void OnTriggerStay2D( Collider2D col )
	{
		if( col.isTrigger )
			_parentCharacterController.OnTriggerStay2D( col );
	}
	
	
	void OnTriggerExit2D( Collider2D col )
	{
		if( col.isTrigger )
			_parentCharacterController.OnTriggerExit2D( col );
	}
}
