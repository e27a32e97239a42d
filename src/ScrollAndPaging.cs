using UnityEngine;

/// <summary>
/// A screen whose items lie side by side on _pages pages, one screen width apart: a sideways drag
/// turns one page at a time.
/// </summary>
public class ScrollAndPaging : GUIItemsManager
{
	public int _pages = 1;
	public float _dragToTurn = 40f;
	public float _turnTime = 0.3f;

	private int mCurrentPage;
	private float mfDragStartX;
	private bool mbDragging;

	public void InitScroll()
	{
		mCurrentPage = 0;
		Init();
	}

	void Update()
	{
		checkBackButton();
		if(meState != eGUI_ITEMS_MANAGER_STATE.Settled)
			return;
		if(Input.GetMouseButtonDown(0))
		{
			mfDragStartX = Input.mousePosition.x;
			mbDragging = true;
		}
		if(Input.GetMouseButtonUp(0) && mbDragging)
		{
			mbDragging = false;
			float drag = Input.mousePosition.x - mfDragStartX;
			if(Mathf.Abs(drag) >= _dragToTurn)
				TurnPage(drag < 0 ? 1 : -1);
		}
	}

	void TurnPage(int step)
	{
		int page = Mathf.Clamp(mCurrentPage + step, 0, _pages - 1);
		if(page == mCurrentPage)
			return;
		Vector3 from = transform.position;
		Vector3 to = new Vector3(from.x - (page - mCurrentPage), from.y, from.z);
		mCurrentPage = page;
		Animations.Move(gameObject, from, to, _turnTime, 0, _EaseType.linear);
	}
}
