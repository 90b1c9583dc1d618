using UnityEngine;
using System.Collections;

public class AnimationScript : MonoBehaviour {
	public  Texture2D[] movingTextures;							// Specifies new Texture On Mob (For walking)
	public  Texture2D[] attackingTextures;						// Specifies new Texture On Mob (For attacking)
	public  float animationSpeed;								// Speed Of Which To Switch Textures
	public  float loopDelay;									// Delay Between Animation Loop
	public  Color materialColor;								// The MobObj Current Color
	
	public int animationFrame = 0;
	Texture2D[] animationTextures;								// Current Animation Being Played
	
	/// <summary>
	/// Unity runs this Start as a coroutine, so the waits pause only this loop and not the frame.
	/// </summary>
	IEnumerator Start () {
		// This must run before the loop, because animationTextures is unset until a set of
		// textures is chosen.
		MoveAnim();
		animationFrame = 0;
		// This ends only when the current array is empty; otherwise the reset below keeps it
		// cycling.
		while (animationFrame < animationTextures.Length) {
			
			yield return new WaitForSeconds (animationSpeed); 	// Wait To Switch Textures
			
			materialColor = renderer.material.color;			// Get Current Color (Needed To Allow Us To Animate And Maintian Any Color Changes Of The Mob)

			renderer.material.mainTexture = animationTextures[animationFrame];	// Switch Texture On Mob
			renderer.material.SetColor("_EmisColor", materialColor);			// Restore Color
			
			if(animationFrame == animationTextures.Length-1){ 	// If We Reach The End Of An Animation Loop (Move, Attack, etc.)
				// The increment below turns this into frame 0.
				animationFrame = -1;							// Prepare To Loop
				yield return new WaitForSeconds (loopDelay);	// Wait To Reloop
			}
		
		animationFrame++;										// Next Frame / Increment Loop
		}
	}
	
	public void MoveAnim(){ 									// Sets Mobs New Texture To Animation Of Movement
		SetNewAnimation(movingTextures);
	}
	
	public void AttackAnim(){									// Sets Mobs New Texture To Animation Of Attacking
		SetNewAnimation(attackingTextures);
	}
		
	public void SetNewAnimation(Texture2D[] animation) {		// Sets All The Variables To Animate A New Animation
		animationTextures = animation;
		animationFrame = 0;
	}
}
