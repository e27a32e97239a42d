/*
 * Sets up each new arrow. It resets the bow rig, spawns a copy of the arrow prefab under the
 * parent point and hands it to ArrowDragAndTarget. It then turns the controls on, loads the power
 * bar and marks the arrow type as normal.
 */
using UnityEngine;

public class ArrowGenerationManager : MonoBehaviour
{
	public Transform _arrowGenerationPoint;
	public Transform _onCreationArrowParentPoint;
	
	public ArrowDragAndTarget _arrowDragAndTargetManager;

	public GameObject _arrow;

    int totalUsedArrow;

    public Transform _showPowerUpArrow;

    public int _totalUsedArrow
    {
        get
        {
            return totalUsedArrow;
        }
        set
        {
            totalUsedArrow = value;
        }
    }

    void Start()
    {   
        AddPowerUpArrow();
        
    }

    #region Public Methods

    public void OnArrowCreation()
    {
        #region Arrow Instanciation Details
		
		_totalUsedArrow ++;
		_arrowDragAndTargetManager.SetInitialTransforms();

        

		GameObject _CreatedArrow = Instantiate(_arrow,_arrowGenerationPoint.position,_arrow.transform.rotation) as GameObject;
		_CreatedArrow.transform.parent = _onCreationArrowParentPoint;
		// The reference must be set before the controls are enabled, because Update reads the
		// arrow as soon as aiming starts.
		_arrowDragAndTargetManager.SetArrowReference(_CreatedArrow.transform);
		
		_arrowDragAndTargetManager.SetControlsActive(true);
	    EventManager.instance._loadPower();

        GameManager.instance._currentArrowType = GameManager.eArrowSelection.NormalArrow;
        #endregion
    }

    #endregion

    public void AddPowerUpArrow()
    {
        // Shows the stored super arrow count. PlayerPrefs.GetInt gives 0 when the key is absent.
        _showPowerUpArrow.guiText.text = PlayerPrefs.GetInt("SuperArrows").ToString();
    }
}
