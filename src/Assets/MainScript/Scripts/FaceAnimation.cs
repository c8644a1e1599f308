/*
 * Animates a layered character portrait on "BigCharacter" by swapping sprites. change_face sets
 * the shared character and expression names along with the body, etc, eye and lip layers. Loop,
 * called repeatedly, counts a blink timer and, when enabled, a lip timer down by Time.deltaTime.
 * Because the eye and lip sprite names are built from character and expression, change_face must
 * run before Loop.
 */
using UnityEngine;
using com.dornetro.unityLibraries.LS;

/// <summary>
/// Face animation.
/// </summary>
public class FaceAnimation
{
	public static string expression, character;
	public static bool enableLipAnimation = true;
	public static bool eye_open = true;
	public static float next_eye_wait = 1;
	public static bool mouth_open = true;
	public static float next_mouth_wait = 0.2f;

	/// <summary>
	/// Blinking always runs; only lip movement depends on enableLipAnimation.
	/// </summary>
	public static void Loop()
	{
		eye_action ();
		if(!enableLipAnimation){
			return;
		}
		lip_action ();
	}

	public static void change_face (string changeExpression)
	{
		// Text before the first underscore is the character and the next part is the expression,
		// so "x_y" gives "x_body", "x_y_etc", "x_y_eye" and "x_y_lip". Input without an underscore
		// throws on dataset[1].
		string[] dataset = changeExpression.Split ('_');
		character = dataset [0];
		expression = dataset [1];
		ImageUtils.ChangeSprite (GameScript.GO ["BigCharacter"].transform.Find ("body"), character + "_body");
		ImageUtils.ChangeSprite (GameScript.GO ["BigCharacter"].transform.Find ("etc"), character + "_" + expression + "_etc");
		ImageUtils.ChangeSprite (GameScript.GO ["BigCharacter"].transform.Find ("eye"), character + "_" + expression + "_eye");
		ImageUtils.ChangeSprite (GameScript.GO ["BigCharacter"].transform.Find ("lip"), character + "_" + expression + "_lip");
	}

	public static void eye_action ()
	{
		next_eye_wait = next_eye_wait - Time.deltaTime;
		if (next_eye_wait > 0) {
			return;
		}

		if (eye_open) {
			eye_open = false;
			// The closed-eye sprite is held for 0.1 seconds.
			next_eye_wait = 0.1f;
			ImageUtils.ChangeSprite (GameScript.GO ["BigCharacter"].transform.Find ("eye"), character + "_" + expression + "_eye_close");
		} else {
			eye_open = true;
			// Integer Random.Range excludes its max, so this yields 4, 5 or 6 halved, and the eye
			// stays open 2, 2.5 or 3 seconds.
			next_eye_wait = UnityEngine.Random.Range (4, 7) / 2f;
			ImageUtils.ChangeSprite (GameScript.GO ["BigCharacter"].transform.Find ("eye"), character + "_" + expression + "_eye");
		}
	}

	public static void lip_action ()
	{
		// While sound effect channel 0 is silent, the mouth is held on the open-lip sprite and its
		// timer does not advance.
		if (!Sound.IsPlayingSE (0)) {
			ImageUtils.ChangeSprite (GameScript.GO ["BigCharacter"].transform.Find ("lip"), character + "_" + expression + "_lip");
			return;
		}
		next_mouth_wait = next_mouth_wait - Time.deltaTime;
		if (next_mouth_wait > 0) {
			return;
		}

		if (mouth_open) {
			ImageUtils.ChangeSprite (GameScript.GO ["BigCharacter"].transform.Find ("lip"), character + "_" + expression + "_lip_close");
			mouth_open = false;
			next_mouth_wait = 0.1f;
		} else {
			ImageUtils.ChangeSprite (GameScript.GO ["BigCharacter"].transform.Find ("lip"), character + "_" + expression + "_lip");
			mouth_open = true;
			// 1 or 2 divided by 10, so the mouth stays open 0.1 or 0.2 seconds.
			next_mouth_wait = UnityEngine.Random.Range (1, 3) / 10f;
		}
	}



}
