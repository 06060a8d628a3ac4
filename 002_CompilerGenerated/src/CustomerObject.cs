/*
 * Drives one customer: after a start delay it walks left to one of three counter spots, shows a
 * cloud with the burger it wants, and waits a set number of physics ticks while a progress bar
 * drains and its mouth grows unhappier. getBurger, which core calls when a burger is dropped,
 * accepts the burger only on a hit inside the customer's box during the wait. It then grades the
 * burger against the recipe by ingredient ids and ends the wait. After the wait the customer walks
 * off the left edge, calls core.customerOut and destroys itself.
 */
using Boo.Lang.Runtime;
using System;
using UnityEngine;
using UnityScript.Lang;
using Array = UnityScript.Lang.Array;

[Serializable]
public class CustomerObject : MonoBehaviour
{
	public float width;

	public float height;

	public int targetXId;

	public float waitingTime;

	public int startTime;

	public GUITexture burger;

	private int _startTime;

	private float _waitingTime;

	private float _targetX;

	private float _moveSpeed = 0.006f;

	private bool _onTarget;

	public float scenneWidth = 480f;

	public float scenneHeight = 320f;

	private int _mouthType = 1;

	private GameObject _mouthObject;

	private Array _burgerType = new int[3] { 2, 10, 1 };

	private int _burgerId;

	public float progress;

	public Vector2 progressPos = new Vector2(0f, 0f);

	public Vector2 progressSize = new Vector2(200f, 8f);

	public Texture2D progressBarEmpty;

	public Texture2D progressBarFull;

	public GameObject cloud;

	public CoreClass core;

	public virtual void Start()
	{
		// This is 140 of 480 pixels, the hit box size that getBurger uses.
		width = 0.29166666f;
		height = 0.29166666f;
		switch (targetXId)
		{
		// Spots 0, 1 and 2 are at 20, 140 and 260 pixels; any other id leaves _targetX at 0.
		case 0:
			_targetX = 0.041666668f;
			break;
		case 1:
			_targetX = 0.29166666f;
			break;
		case 2:
			_targetX = 0.5416667f;
			break;
		}
		setMouth(_mouthType);
	}

	public virtual void setType(Array burgerType, int burgerId)
	{
		_burgerType = burgerType;
		_burgerId = burgerId;
	}

	public virtual void OnGUI()
	{
		if (waitingTime > 0f && _onTarget && !(_waitingTime >= waitingTime))
		{
			// This is the fraction of patience left: 150 ticks into 600 gives 0.75, a 41.25 pixel
			// full bar drawn over the 55 pixel empty one.
			progress = 1f - _waitingTime / waitingTime;
			GUI.DrawTexture(new Rect(transform.position.x * scenneWidth + 39f, progressPos.y - 57f, 55f, 8f), progressBarEmpty);
			GUI.DrawTexture(new Rect(transform.position.x * scenneWidth + 39f, progressPos.y - 57f, 55f * Mathf.Clamp01(progress), 8f), progressBarFull);
		}
	}

	public virtual void Update()
	{
	}

	public virtual void FixedUpdate()
	{
		// startTime is counted in FixedUpdate ticks, so a start time of 400 delays the walk by 400
		// ticks.
		if (startTime > _startTime)
		{
			_startTime++;
			return;
		}
		if (_onTarget)
		{
			// This is reached on the tick patience runs out, or on the next tick after getBurger
			// sets the wait to its end, and the order cloud is removed.
			if (_waitingTime == waitingTime)
			{
				UnityEngine.Object.Destroy(cloud);
			}
			// The mouth steps to the next look at 45% and 85% of patience; for 600 ticks that is
			// ticks 270 and 510.
			if (_waitingTime == (int)Mathf.Floor(waitingTime * 0.45f))
			{
				_mouthType++;
				setMouth(_mouthType);
			}
			if (_waitingTime == (int)Mathf.Floor(waitingTime * 0.85f))
			{
				_mouthType++;
				setMouth(_mouthType);
			}
			_waitingTime++;
			// Past its patience, or after being served, the customer walks left until it is fully
			// off screen, then reports out to the core and is removed.
			if (_waitingTime <= waitingTime)
			{
				return;
			}
			if (transform.position.x - _moveSpeed > 0f - width)
			{
				transform.position = new Vector3(transform.position.x - _moveSpeed, 0.05f, 0f);
				return;
			}
			// Queues a closure that shows the cloud on the shared Handler list.
			CoreClass.Handler.Add(delegate
			{
				showBurger();
			});
			core.customerOut();
			UnityEngine.Object.Destroy(gameObject);
		}
		else if (transform.position.x - _moveSpeed > _targetX)
		{
			// The customer walks 0.006 viewport units per tick until the next step would pass the
			// spot.
			transform.position = new Vector3(transform.position.x - _moveSpeed, 0.05f, 0f);
		}
		else
		{
			_onTarget = true;
			showBurger();
		}
	}

	private void showBurger()
	{
		// The cloud texture is loaded as "burger" plus the id and placed 34 pixels right and 238
		// up. It is parented so it moves with the customer.
		cloud = new GameObject("Cloud");
		cloud.AddComponent("GUITexture");
		cloud.transform.localScale = Vector3.zero;
		cloud.guiTexture.pixelInset = new Rect(0f, 0f, 64f, 64f);
		cloud.guiTexture.texture = Resources.Load((string)RuntimeServices.op_Addition("burger", _burgerId)) as Texture2D;
		Debug.Log(RuntimeServices.op_Addition("burger", _burgerId));
		cloud.transform.position = new Vector3(transform.position.x + 34f / scenneWidth, transform.position.y + 238f / scenneHeight, transform.position.z + 1f);
		cloud.transform.parent = transform;
	}

	public virtual bool getBurger(BurgerObject burger)
	{
		if (!_onTarget)
		{
			return false;
		}
		if (_waitingTime > waitingTime)
		{
			return false;
		}
		// The hit box is in pixels: from the customer's x for width*scenneWidth, and from y 140
		// upward for height*scenneHeight. All four edges are excluded.
		float left = transform.position.x * scenneWidth;
		float bottom = 140f;
		float boxWidth = width * scenneWidth;
		float boxHeight = height * scenneHeight;
		if (!(left >= Input.mousePosition.x) && !(left + boxWidth <= Input.mousePosition.x) && !(bottom >= Input.mousePosition.y) && !(bottom + boxHeight <= Input.mousePosition.y))
		{
			// Setting the wait to its end removes the cloud on the next tick and starts the walk
			// out.
			_waitingTime = waitingTime;
			calculatePrice(burger.ingredientsTypes);
			return true;
		}
		return false;
	}

	private void setMouth(int type)
	{
		// Only one mouth object exists at a time, so the old one is destroyed before the new one
		// is made.
		if ((bool)_mouthObject)
		{
			UnityEngine.Object.Destroy(_mouthObject);
		}
		_mouthObject = new GameObject("mounth");
		_mouthObject.AddComponent("GUITexture");
		_mouthObject.transform.localScale = Vector3.zero;
		_mouthObject.guiTexture.pixelInset = new Rect(0f, 0f, 32f, 32f);
		_mouthObject.guiTexture.texture = Resources.Load((string)RuntimeServices.op_Addition("mouth", type)) as Texture2D;
		_mouthObject.transform.position = new Vector3(transform.position.x + 49f / scenneWidth, transform.position.y + 122f / scenneHeight, transform.position.z + 1f);
		_mouthObject.transform.parent = transform;
	}

	private void calculatePrice(Array burgerTypes)
	{
		// A burger with more or fewer ingredients than the recipe never matches.
		bool matches = burgerTypes.length == _burgerType.length;
		int length = _burgerType.length;
		// Comparing only up to the shorter list keeps the indexing in range.
		if (burgerTypes.length < _burgerType.length)
		{
			length = burgerTypes.length;
		}
		Debug.Log((string)RuntimeServices.op_Addition(RuntimeServices.op_Addition((object)_burgerType, "   "), (object)burgerTypes));
		for (int i = 0; i < length; i++)
		{
			if (!RuntimeServices.EqualityOperator(_burgerType[i], burgerTypes[i]))
			{
				matches = false;
			}
		}
		// Mouth 1 is for a matching burger and 3 otherwise; recipe {2,10,1} against {2,9,1}
		// differs at index 1 and gives 3.
		if (matches)
		{
			_mouthType = 1;
		}
		else
		{
			_mouthType = 3;
		}
		setMouth(_mouthType);
	}

	public virtual void Main()
	{
	}
}
