// Stand-in for the outside 2D character controller that CC2DTriggerHelper serves: each trigger
// method hands the collider on to whoever listens to it.
using System;
using UnityEngine;

public class CharacterController2D : MonoBehaviour
{
	public event Action<Collider2D> onTriggerEnterEvent, onTriggerStayEvent, onTriggerExitEvent;

	public void OnTriggerEnter2D(Collider2D col) => onTriggerEnterEvent?.Invoke(col);
	public void OnTriggerStay2D(Collider2D col) => onTriggerStayEvent?.Invoke(col);
	public void OnTriggerExit2D(Collider2D col) => onTriggerExitEvent?.Invoke(col);
}
