/*
 * Once at start, shifts this object's x position by an amount scaled from how far the screen's
 * width-to-height ratio lies from 1.67.
 */
using UnityEngine;

public class fixButtonPositionOnAllResolutions:MonoBehaviour{
	private float positionFix;
	private float initialPosition;


	public virtual void  Start (){
		initialPosition = transform.position.x;
		float w = Screen.width;
		float h = Screen.height;
		var ratio = w/h;
		// Ratios below 1.3 or above 1.78 match no branch, so positionFix keeps its default zero.
		if (ratio <= 1.67f && ratio > 1.6f){
			positionFix =0f;
		}
		else if (ratio>1.67f && ratio <= 1.78f){
			// Wider screens push x away from zero; at 1.78, (1.78 - 1.67) * 3.4 = 0.374.
			positionFix = (ratio - 1.67f) * 3.4f;
			if (initialPosition < 0)
				positionFix *= -1.0f;
			else
				positionFix *= 1.0f;
		}
		else if (ratio >= 1.5f && ratio<= 1.6f){
			// Narrower screens pull x toward zero instead.
			positionFix = (1.67f - ratio) * 4.9f;
			if (initialPosition < 0)
				positionFix *= 1.0f;
			else
				positionFix *= -1.0f;
		}
		else if (ratio >= 1.3f && ratio < 1.5f){
			positionFix = (1.67f - ratio) * 5.2f;
			if (initialPosition < 0)
				positionFix *= 1.0f;
			else
				positionFix *= -1.0f;
		}
		var x = initialPosition + positionFix;
		var position = transform.position;
		position.x = x;
		transform.position = position;
	}
}
