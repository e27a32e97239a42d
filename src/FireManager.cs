/*
 * Drives fire and spark particle effects for arrows. FireActive looks up the scene object named
 * "Fire", shows it and arms a flag. BoardFire then places the spark and fire effects at the hit
 * point and plays them, but only while the flag is armed. FireOff, BoardFireDisable and Unparrent
 * hide the effects and disarm the flag.
 */
using UnityEngine;
public class FireManager : MonoBehaviour
{
    public static FireManager instances;
    public GameObject _arrowSparks;
    public GameObject _arrowFire;
	public Transform _BoardFire;
    private GameObject mCurrent;
    /// <summary>
    /// Armed by FireActive and cleared by every other method that changes fire state, so board
    /// effects fire at most once per activation.
    /// </summary>
    private bool mfireActive;
	// Use this for initialization
	void Start ()
    {
        instances = this;
	}
	
	// Update is called once per frame
	void Update () {
	}
    public void FireActive()
    {
        // Searched by name on every call, so nothing happens when no active object is named
        // "Fire".
        GameObject fire = GameObject.Find("Fire");
        if (fire!= null)
        { 
        fire.renderer.enabled = true;
        mfireActive = true;
        mCurrent = fire;
        mCurrent.particleSystem.simulationSpace = ParticleSystemSimulationSpace.Local;
        
        }
    }
    public void FireOff()
    {
        GameObject fire = GameObject.Find("Fire");
        if (fire != null)
        {
            fire.renderer.enabled = false;
            mCurrent = fire;
            mCurrent.particleSystem.simulationSpace = ParticleSystemSimulationSpace.Local;
        }
            

        // Cleared even when no "Fire" object was found, so a later BoardFire does nothing.
        mfireActive = false;
    }
    public void BoardFire(Vector3 hitPoint, Transform m)
    {
        if (mfireActive)
        {

            // The board fire is parented to the hit transform, so it follows that object until
            // Unparrent clears the parent.
            _BoardFire.parent = m;
            // Both effects sit 0.1 units further along z than the hit; a hit at (1, 2, 3) puts
            // them at (1, 2, 3.1).
            _arrowSparks.transform.position = new Vector3(hitPoint.x, hitPoint.y, hitPoint.z + 0.1f);
            _arrowFire.transform.position = new Vector3(hitPoint.x, hitPoint.y, hitPoint.z + 0.1f);
            _arrowFire.transform.renderer.enabled = true;
            _arrowSparks.transform.renderer.enabled = true;
            _arrowFire.particleSystem.Play();
            _arrowSparks.particleSystem.Play();
            // Disarming here means a second hit needs another FireActive call before effects play
            // again.
            mfireActive = false;
        }
    }
	public void BoardFireDisable() {
        if (_arrowFire != null && _arrowSparks != null)
        {

            _arrowFire.transform.renderer.enabled = false;
            _arrowSparks.transform.renderer.enabled = false;
            mfireActive = false;
        }
    }
    public void Unparrent()
    {
        if (_arrowFire != null && _arrowSparks != null)
        {
            _BoardFire.parent = null;
            _arrowFire.transform.renderer.enabled = false;
            _arrowSparks.transform.renderer.enabled = false;
            mfireActive = false;
        }
    }

    public void Change()
    {
        if(mCurrent != null)
        {
        // World simulation space leaves already emitted particles where they were spawned instead
        // of moving with the object; FireActive and FireOff set it back to Local.
        mCurrent.particleSystem.simulationSpace = ParticleSystemSimulationSpace.World;
        }
    }
}
