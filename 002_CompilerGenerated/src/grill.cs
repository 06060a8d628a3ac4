/*
 * Manages three grill slots for patties. addBurger fills the first free slot, and FixedUpdate
 * counts each occupied slot's ticks and changes its texture as it cooks. A click on a slot hands
 * core an ingredient id chosen by cook time and clears the slot. A separate click area adds
 * ingredient 12 directly.
 */
using System;
using UnityEngine;

[Serializable]
public class grill : MonoBehaviour
{
	public float scenneWidth = 480f;

	public float scenneHeight = 320f;

	public GameObject burger1;

	public GameObject burger2;

	public GameObject burger3;

	private int _burger1Time;

	private int _burger2Time;

	private int _burger3Time;

	public CoreClass core;

	private int _firstTime;

	private int _secondTime;

	public grill()
	{
		// Cook thresholds are in FixedUpdate ticks: below 200 gives id 9, below 700 gives id 10,
		// and anything longer gives 11.
		_firstTime = 200;
		_secondTime = 700;
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		if (!Input.GetButtonDown("Fire1"))
		{
			return;
		}
		// Both sides are divided by the scene size, so this is a pixel test: x from 120 to 160, y
		// from 80 to 150.
		if (Input.mousePosition.x / scenneWidth > 120f / scenneWidth && Input.mousePosition.x / scenneWidth < 160f / scenneWidth && Input.mousePosition.y / scenneHeight > 80f / scenneHeight && Input.mousePosition.y / scenneHeight < 150f / scenneHeight)
		{
			core.addIngredient(12);
		}
		if (!(Input.mousePosition.x / scenneWidth > 10f / scenneWidth && Input.mousePosition.x / scenneWidth < 110f / scenneWidth && Input.mousePosition.y / scenneHeight > 0f && Input.mousePosition.y / scenneHeight < 110f / scenneHeight))
		{
			return;
		}
		// Rows are 36 pixels tall, counted down from the top of the grill area. y 0 to 35 is slot
		// 3, 36 to 71 is slot 2, 72 to 107 is slot 1, and 108 or 109 gives 0, which matches no
		// slot.
		int slot = (int)(3f - Mathf.Floor(Input.mousePosition.y / 36f));
		if (slot == 1 && burger1)
		{
			if (_burger1Time < _firstTime)
			{
				core.addIngredient(9);
			}
			else if (_burger1Time < _secondTime)
			{
				core.addIngredient(10);
			}
			else
			{
				core.addIngredient(11);
			}
			// Clearing the timer and the reference frees the slot for the next addBurger.
			_burger1Time = 0;
			UnityEngine.Object.Destroy(burger1);
			burger1 = null;
		}
		else if (slot == 2 && burger2)
		{
			if (_burger2Time < _firstTime)
			{
				core.addIngredient(9);
			}
			else if (_burger2Time < _secondTime)
			{
				core.addIngredient(10);
			}
			else
			{
				core.addIngredient(11);
			}
			_burger2Time = 0;
			UnityEngine.Object.Destroy(burger2);
			burger2 = null;
		}
		else if (slot == 3 && burger3)
		{
			if (_burger3Time < _firstTime)
			{
				core.addIngredient(9);
			}
			else if (_burger3Time < _secondTime)
			{
				core.addIngredient(10);
			}
			else
			{
				core.addIngredient(11);
			}
			_burger3Time = 0;
			UnityEngine.Object.Destroy(burger3);
			burger3 = null;
		}
	}

	public virtual void FixedUpdate()
	{
		if (burger1)
		{
			// The timer keeps counting past 700, but textures change only on the exact ticks 200
			// and 700.
			_burger1Time++;
			if (_burger1Time == _firstTime)
			{
				burger1.guiTexture.texture = Resources.Load("Ingredient10") as Texture2D;
			}
			if (_burger1Time == _secondTime)
			{
				burger1.guiTexture.texture = Resources.Load("Ingredient11") as Texture2D;
			}
		}
		if (burger2)
		{
			_burger2Time++;
			if (_burger2Time == _firstTime)
			{
				burger2.guiTexture.texture = Resources.Load("Ingredient10") as Texture2D;
			}
			if (_burger2Time == _secondTime)
			{
				burger2.guiTexture.texture = Resources.Load("Ingredient11") as Texture2D;
			}
		}
		if (burger3)
		{
			_burger3Time++;
			if (_burger3Time == _firstTime)
			{
				burger3.guiTexture.texture = Resources.Load("Ingredient10") as Texture2D;
			}
			if (_burger3Time == _secondTime)
			{
				burger3.guiTexture.texture = Resources.Load("Ingredient11") as Texture2D;
			}
		}
	}

	public virtual void addBurger()
	{
		// With all three slots taken no patty is added.
		if (burger1 && burger2 && burger3)
		{
			return;
		}
		GameObject patty = new GameObject("burgerMeat");
		patty.AddComponent("GUITexture");
		patty.transform.localScale = Vector3.zero;
		patty.guiTexture.pixelInset = new Rect(0f, 0f, 64f, 64f);
		patty.guiTexture.texture = Resources.Load("Ingredient9") as Texture2D;
		// Slots fill in order 1, 2, 3, each at its own pixel spot with z from 210 to 212.
		if (!burger1)
		{
			burger1 = patty;
			patty.transform.position = new Vector3(15f / scenneWidth, 50f / scenneHeight, 210f);
		}
		else if (!burger2)
		{
			burger2 = patty;
			patty.transform.position = new Vector3(50f / scenneWidth, 20f / scenneHeight, 211f);
		}
		else if (!burger3)
		{
			burger3 = patty;
			patty.transform.position = new Vector3(15f / scenneWidth, -10f / scenneHeight, 212f);
		}
		patty.transform.parent = transform;
	}

	public virtual void Main()
	{
	}
}
