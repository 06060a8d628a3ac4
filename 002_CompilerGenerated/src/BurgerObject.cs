/*
 * Holds a burger being built as a stack of GUITexture ingredient children under one object, and
 * lets the player drag it with the mouse. createIngredient adds a layer and records its id in
 * ingredientsTypes, which customers compare with their recipe. On mouse release the burger asks
 * core to hand it to a customer, and destroyIngredients empties it once a customer takes it.
 * Positions are in viewport units, that is, pixels divided by scenneWidth and scenneHeight.
 */
using Boo.Lang.Runtime;
using System;
using UnityEngine;
using UnityScript.Lang;
using Array = UnityScript.Lang.Array;

[Serializable]
public class BurgerObject : MonoBehaviour
{
	public float scenneWidth = 480f;

	public float scenneHeight = 320f;

	private int _ingredientCount;

	private bool _mouseDown;

	private bool _bottomAvalible = true;

	private bool _topAvalible = true;

	private Array _ingredients = new Array();

	public Array ingredientsTypes = new Array();

	public CoreClass core;

	private int _mouseX;

	private int _mouseY;

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		// Hit test against the 128 by 128 pixel stack: at the rest position (128/480, -22/320) a
		// press counts only for mouse x strictly between 128 and 256 and y strictly between -22
		// and 106 pixels.
		if (Input.GetButtonDown("Fire1") && Input.mousePosition.x / scenneWidth > transform.position.x && Input.mousePosition.x / scenneWidth < transform.position.x + 128f / scenneWidth && Input.mousePosition.y / scenneHeight > transform.position.y && Input.mousePosition.y / scenneHeight < transform.position.y + 128f / scenneHeight)
		{
			// Fixed 64 pixel offsets keep the cursor at the centre of the stack while it is
			// dragged.
			_mouseX = 64;
			_mouseY = 64;
			_mouseDown = true;
		}
		if (_mouseDown)
		{
			transform.position = new Vector3((Input.mousePosition.x - _mouseX) / scenneWidth, (Input.mousePosition.y - _mouseY) / scenneHeight, transform.position.z);
		}
		if (Input.GetButtonUp("Fire1"))
		{
			_mouseDown = false;
			if (!core.checkCustumers(this))
			{
				// No customer took the burger, so it snaps back to its rest position.
				transform.position = new Vector3(128f / scenneWidth, -22f / scenneHeight, 112f);
			}
		}
	}

	public virtual void createIngredient(int id)
	{
		// Moving to the origin first means the parenting below keeps each child's given position
		// as its offset, and moving back afterwards carries the whole stack.
		transform.position = new Vector3(0f, 0f, 0f);
		GameObject ingredient = new GameObject(RuntimeServices.op_Addition("Ingredient", _ingredientCount));
		ingredient.AddComponent("GUITexture");
		ingredient.transform.localScale = Vector3.zero;
		ingredient.guiTexture.pixelInset = new Rect(0f, 0f, 128f, 128f);
		ingredient.guiTexture.texture = Resources.Load((string)RuntimeServices.op_Addition("Ingredient", id)) as Texture2D;
		// Each layer sits 4 pixels above the previous one, and z rises by one per layer.
		ingredient.transform.position = new Vector3(0f, 4f * _ingredientCount / scenneHeight, 110 + _ingredientCount);
		ingredient.transform.parent = transform;
		transform.position = new Vector3(128f / scenneWidth, -22f / scenneHeight, 112f);
		_ingredients.Add(ingredient);
		// Ids are appended bottom first, the same order as the recipes in CoreClass.
		ingredientsTypes.Add(id);
		_ingredientCount++;
	}

	public virtual void destroyIngredients()
	{
		int length = _ingredients.length;
		GameObject ingredient = null;
		for (int i = 0; i < length; i++)
		{
			object obj = _ingredients[i];
			if (!(obj is GameObject))
			{
				obj = RuntimeServices.Coerce(obj, typeof(GameObject));
			}
			ingredient = (GameObject)obj;
			UnityEngine.Object.Destroy(ingredient);
		}
		// The burger object itself is kept and only its layers and ids are reset, so core can
		// reuse it for the next burger.
		_ingredients = new object[0];
		ingredientsTypes = new object[0];
		_ingredientCount = 0;
		_bottomAvalible = true;
		_topAvalible = true;
	}

	public virtual void Main()
	{
	}
}
