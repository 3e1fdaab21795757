/*
 * Passes per-frame touch handling to the base class unless disableTouches is set.
 */
using UnityEngine;

public class Arrow : TouchLogicV3 {
	
	public bool disableTouches;
	
	public override void Update () {
		if( !disableTouches )
			base.Update();
	}
	
	public override void OnTouchBegan()
	{
		print("HELLO FROM TEST BUTTON!");
	}
}
