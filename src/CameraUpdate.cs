/*
 * Drives an orthographic camera through shared static state: static setters start a zoom or a
 * shake, and FixedUpdate advances both on every physics tick. setUpdateZoom and setUpdateNormal
 * store a step count and targets, then updateZoom moves the size and position by an equal share
 * each tick until its counter reaches zero. setShake records the current position, and updateShake
 * nudges x left and back in a repeating cycle until resetShake restores that recorded position.
 * setZoom and setNormal jump straight to fixed sizes and positions. Start must run first to set
 * camera2, because setZoom, setNormal, setShake and resetShake use it.
 */
using UnityEngine;

public class CameraUpdate : MonoBehaviour {
	public static Camera camera2;
	public static Vector3 cameraPosition;
	public static float cameraSize;
	/// <summary>
	/// Target orthographic size of a zoom; 2.7 is treated as the normal size throughout the class.
	/// </summary>
	public static float upScaleSize = 2.7f;
	public static bool sizeChange;
	public static bool isUpscale;
	public static float updatePositionX;
	public static float updatePositionY;
	public static int updateCount;
	/// <summary>
	/// Total step count, used as the divisor for every step while updateCount counts down to zero.
	/// </summary>
	public static int updateCountM;

	public static bool doShake;
	public static Vector3 doShake_resetCameraPosition;
	public static int doShakePower;
	public static int doShakeTime;
	public static int doShake_updateCount;

	// Use this for initialization
	void Start () {
		cameraPosition = new Vector3 (0, 0, -10);
		cameraSize = 2.7f;
		camera2 = GetComponent<Camera>();
		updateCount = 0;
		updateCountM = 0;
		sizeChange = false;
		doShake = false;
	}
	
	//毎時間0.02秒毎に更新される関数
	void FixedUpdate() {
		updateZoom ();
		updateShake ();
	}

	//カメラのズームUP/ズームDOWNを行う。
	public void updateZoom(){

		if (sizeChange == true) {
			updateCount--;
			cameraPosition = camera2.transform.position;
			if(isUpscale == true){
				// With the defaults, (2.7 - 1.7) / 100 = 0.01 is removed per tick, and y rises by
				// 1.17 / 100 = 0.0117, giving size 1.7 and y 1.17 after 100 ticks if the camera
				// started at size 2.7 and y 0.
				camera2.orthographicSize -= (2.7f - upScaleSize) / updateCountM;
				cameraPosition.x += updatePositionX / updateCountM;
				cameraPosition.y += updatePositionY / updateCountM;
			}else{
				// Applies the same per-tick step in reverse, so setUpdateNormal with the same
				// arguments undoes a finished zoom.
				camera2.orthographicSize += (2.7f - upScaleSize) / updateCountM;
				cameraPosition.x -= updatePositionX / updateCountM;
				cameraPosition.y -= updatePositionY / updateCountM;
			}
			camera2.transform.position = cameraPosition;
			if(updateCount == 0){
				sizeChange = false;
			}
		}
	}

	//カメラのゆらゆらを行う。
	public void updateShake(){
		if (doShake == true) {
			doShake_updateCount++;
			// An 11-tick cycle: shift left by 0.1 * power on tick 5, shift back on tick 10, reset
			// on tick 11 so the next tick counts as 1.
			switch(doShake_updateCount){
			case 5:
				cameraPosition = camera2.transform.position;
				cameraPosition.x -= 0.1f * doShakePower;
				camera2.transform.position = cameraPosition;
				break;
			case 10:
				cameraPosition = camera2.transform.position;
				cameraPosition.x += 0.1f * doShakePower;
				camera2.transform.position = cameraPosition;
				break;
			case 11:
				doShake_updateCount = 0;
				break;
			}
			// A negative time, such as the default -1, keeps shaking until resetShake is called; a
			// positive time counts ticks down and ends the shake at zero.
			if(doShakeTime > 0){
				doShakeTime--;
				if(doShakeTime == 0){
					resetShake();
				}
			}
		}
	}

	//カメラをズームさせる
	public static void setUpdateZoom(int _updateCount = 100, 
	                                 float _upScaleSize = 1.7f,
	                                 float _updatePositionX = 0f,
	                                 float _updatePositionY = 1.17f)
	{
		updateCount = updateCountM = _updateCount;
		upScaleSize = _upScaleSize;
		updatePositionX = _updatePositionX;
		updatePositionY = _updatePositionY;
		sizeChange = true;
		isUpscale = true;
	}

	//カメラを通常サイズにさせる。
	public static void setUpdateNormal(int _updateCount = 100, 
	                                   float _upScaleSize = 1.7f,
	                                   float _updatePositionX = 0f,
	                                   float _updatePositionY = 1.17f)
	{
		updateCount = updateCountM = _updateCount;
		upScaleSize = _upScaleSize;
		updatePositionX = _updatePositionX;
		updatePositionY = _updatePositionY;
		sizeChange = true;
		isUpscale = false;
	}

	//カメラを直ぐにズームさせる
	public static void setZoom(){
		cameraPosition = new Vector3 (0, 1.17f, -10);
		cameraSize = 1.7f;
		sizeChange = false;
		camera2.transform.position = cameraPosition;
		camera2.orthographicSize = cameraSize;
	}

	//カメラを直ぐに通常サイズにさせる
	public static void setNormal(){
		cameraPosition = new Vector3 (0, 0, -10);
		cameraSize = 2.7f;
		sizeChange = false;
		camera2.transform.position = cameraPosition;
		camera2.orthographicSize = cameraSize;
	}

	//カメラを揺らす in
	public static void setShake(int _power = 1, int _time = -1){
		doShake = true;
		doShakePower = _power;
		doShakeTime = _time;
		doShake_updateCount = 0;
		// resetShake returns the camera to this position, so any other movement made during the
		// shake is replaced on reset.
		doShake_resetCameraPosition = camera2.transform.position;
	}



	//カメラを揺らす out
	public static void resetShake(){
		doShake = false;
		doShakePower = 0;
		doShake_updateCount = 0;
		camera2.transform.position = doShake_resetCameraPosition;
	}
}
