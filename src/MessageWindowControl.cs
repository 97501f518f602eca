/*
 * Moves a message-wait icon back and forth while a message waits, and shows or hides it.
 * FixedUpdate acts only while a message is waiting and not being sent, and clears the up and down
 * key flags during a selection. displayMessageWait reads static fields that Start fills, so Start
 * must run first.
 */
using UnityEngine;

public class MessageWindowControl : MonoBehaviour {
	/// <summary>
	/// These are static so displayMessageWait can reach them without an instance.
	/// </summary>
	public static Transform tf;
	public static Transform tf_speech;
	public static SpriteRenderer spr;
	public static SpriteRenderer spr_speech;
	public int animationWaitIcon = 0;
	
	// Use this for initialization
	void Start () {
		tf = Module_ThisGame.getTransformFromName("MessageWait");
		spr = Module_ThisGame.getSpriteRendererFromName("MessageWait");
	}
	
	void FixedUpdate () {
		if(ThisGameGlobal.isMessageWaiting == false) return; 
		if(ThisGameGlobal.isMessageSending == true)  return;
		updateWaitingIcon();
		// Key handling waits until this count reaches zero.
		if(ThisGameGlobal.messageWaitTime > 0) {
			ThisGameGlobal.messageWaitTime--; return;
		}
		updateSelectionKey();
		updateDecisionKey();
	}
	
	public void updateSelectionKey() {
		if(ThisGameGlobal.isMessageSelection == false) return;
		if(ThisGameGlobal.isKeyUp == true) {
			ThisGameGlobal.isKeyUp = false;
		}
		if(ThisGameGlobal.isKeyDown == true) {
			ThisGameGlobal.isKeyDown = false;
		}
	}
	
	public void updateDecisionKey() {
	}
	
	public void updateWaitingIcon() {
		if(ThisGameGlobal.isMessageSelection == true) return;
		animationWaitIcon ++;
		// The icon shifts left at count 15 and back right at 41, where the count resets. Both
		// shifts are equal, so it returns to its start.
		if(animationWaitIcon == 15) {
			if(ThisGameGlobal.isSpeechWaiting == false) {
				Vector2 pos = tf.position;
				pos.x -= 0.05f;
				tf.position = pos;
			} else {
				Vector2 pos = tf_speech.position;
				pos.x -= 0.02f;
				tf_speech.position = pos;
			}
		} else if (animationWaitIcon > 40) {
			if(ThisGameGlobal.isSpeechWaiting == false) {
				Vector2 pos =tf.position;
				pos.x += 0.05f;
				tf.position = pos;
			} else {
				Vector2 pos =tf_speech.position;
				pos.x += 0.02f;
				tf_speech.position = pos;				
			}
			animationWaitIcon = 0;
		}
	}
	
	/* WAITICON SET */
	public static void displayMessageWait(bool _enable = true) {
		// A selection always hides the icon.
		if(ThisGameGlobal.isMessageSelection == true) _enable = false;
		if(_enable == false) {
			if(ThisGameGlobal.isSpeechWaiting == false) {
				spr.color = new Color(1,1,1,0);
			} else {
				spr_speech.color = new Color(1,1,1,0);
			}
		} else if (_enable == true) {
			if(ThisGameGlobal.isSpeechWaiting == false) {
				spr.color = new Color(1,1,1,1);
				Vector2 pos = tf.position;
				// messageSize 5 gives x = -2.25; messageSize 10 gives -1.65.
				pos.x = -2.25f + (ThisGameGlobal.messageSize - 5) * 0.12f;
				tf.position = pos;
			} else {
				spr_speech.color = new Color(1,1,1,1);
			}
		}
	}
}
