/*
 * Spawns hit and celebration effects. ShowEffects is subscribed to EventManager's _showEffects in
 * Start. It maps an effect name to a prefab from _specialEffectPrefab and clones it at that
 * prefab's own position and rotation. The hit methods pass hits on to RagDollAnimation.
 */
using UnityEngine;

public class SpecialEffectsManager : MonoBehaviour
{
 	public GameObject 												_bloodParticles;
	public GameObject[]												_specialEffectPrefab;
	
	bool 															mSpecialEffect;
 	public bool 													_specialEffect
	{
		get { return mSpecialEffect; }
		set { mSpecialEffect = value; }
	}	
	public AudioClip												_BullEyesPressClip;
	
	
	// Use this for initialization
	void Start () 
	{
		EventManager.instance._showEffects +=	ShowEffects;
 	}
 	public void ShowRagDollEffects (RaycastHit mHit )
	{
		// The arrow flew into the hit point, against the surface normal.
		RagDollAnimation.instance.ApplyAnimation(mHit.collider.name, mHit.point, -mHit.normal, mHit.transform);
		// Blood appears at the hit point with no rotation.
		Instantiate(_bloodParticles, mHit.point, Quaternion.identity);
	}
	public void ShowAppleHitEffects (GameObject mHittedApple)
	{
		// No hit direction reaches here, so the knocked-off copy just drops.
		RagDollAnimation.instance.ApplyAnimation(mHittedApple.name, mHittedApple.transform.position, Vector3.zero, mHittedApple.transform);
   	}
	public void ShowEnviromentHitEffects()
   	{
		
	}
	
   	/// <summary>
   	/// Every call sets the flag, even for names that spawn nothing, such as WiningEffect or any
   	/// unmatched name. Needs at least three prefabs; "AweosomeEffect-1 1" adds a sound and reuses
   	/// the third.
   	/// </summary>
   	public void ShowEffects(string effects)
	{
		mSpecialEffect = true;
		switch(effects)
		{
			case "BullEyes": 
				Instantiate(_specialEffectPrefab[0],_specialEffectPrefab[0].transform.position,_specialEffectPrefab[0].transform.rotation);
				break;
			case "GoodShot" :
				Instantiate(_specialEffectPrefab[1],_specialEffectPrefab[1].transform.position,_specialEffectPrefab[1].transform.rotation);
				break;
			case "Aweosome" :
				Instantiate(_specialEffectPrefab[2],_specialEffectPrefab[2].transform.position,_specialEffectPrefab[2].transform.rotation);
				break;
			case "AweosomeEffect-1 1" :
				AudioSource.PlayClipAtPoint(_BullEyesPressClip, Vector3.zero);
				Instantiate(_specialEffectPrefab[2],_specialEffectPrefab[2].transform.position,_specialEffectPrefab[2].transform.rotation);
				break;
			case "WiningEffect" :
				break;
			
		}
	}
}
