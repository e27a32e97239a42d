/*
 * Scrolls the renderer's main texture at a fixed speed per axis, restarting an axis from zero once
 * its offset passes that axis's limit.
 */
using UnityEngine;

public class ChangeOffset : MonoBehaviour {

	public float scrollSpeedX;
	public float scrollSpeedY;
	float offsetX;
	float offsetY;
	float currentTimeX;
	float currentTimeY;
	public float _timeLimitX;
	public float _timeLimitY;
	public bool _cloud;

	// Use this for initialization
	void Start () {
		currentTimeX = 0f;
		currentTimeY = 0f;

		renderer.material.mainTextureOffset = new Vector2(0,0);
		currentTimeX = Time.time;
		currentTimeY = Time.time;
	}
	
	// Update is called once per frame
	void Update () {

		offsetX = (Time.time - currentTimeX) * scrollSpeedX;
		offsetY = (Time.time - currentTimeY) * scrollSpeedY;

		renderer.material.mainTextureOffset = new Vector2(offsetX, offsetY);
		// The sign of the X limit sets the direction to check. For example, with speed -0.1 and
		// limit -1, the offset drops below -1 after 10 s and then restarts.
		if(_timeLimitX >= 0 && offsetX > _timeLimitX){
			currentTimeX = Time.time;
		}
		if(_timeLimitX < 0 && offsetX < _timeLimitX){
			currentTimeX = Time.time;
		}
		if(offsetY > _timeLimitY){
			currentTimeY = Time.time;
		}
	}
}
