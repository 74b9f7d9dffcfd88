/*
 * Overrides all three touch callbacks from ContralGameObject with empty bodies, so touches do
 * nothing.
 */
using UnityEngine;

public class Menu : ContralGameObject
{
	public override void OnTouchBegan (GameTouch touch, int index, float x, float y)
	{

    }
	public override void OnTouchMoved (GameTouch touch, int index, float x, float y)
	{
		
		
	}
	public override void OnTouchEnded (GameTouch touch, int index, float x, float y)
	{
		
		

	}
}
