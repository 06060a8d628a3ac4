/*
 * Runs one level of the burger game. It keeps level tables of customer entries and a list of
 * burger recipes, spawns customers from a template, and routes ingredient clicks. Panel clicks
 * become ingredient ids that either go to the grill or onto a lazily created BurgerObject. When
 * that burger is dropped, checkCustumers offers it to the spawned customers, and customers call
 * customerOut as they leave so the level end can be detected. Start must build level one and the
 * recipes before spawning, because spawning reads both.
 */
using Boo.Lang.Runtime;
using System;
using UnityEngine;
using UnityScript.Lang;
using Array = UnityScript.Lang.Array;

[Serializable]
public class CoreClass : MonoBehaviour
{
	public CustomerObject customer;

	private Array _level1 = new Array();

	private Array _level2 = new Array();

	private Array _level3 = new Array();

	private Array _level4 = new Array();

	private Array _level5 = new Array();

	private Array _level6 = new Array();

	private Array _level7 = new Array();

	private Array _level8 = new Array();

	private Array _level9 = new Array();

	private Array _level10 = new Array();

	private Array _level11 = new Array();

	private Array _level12 = new Array();

	private Array _level13 = new Array();

	private Array _level14 = new Array();

	private Array _level15 = new Array();

	private Array _customersArray = new Array();

	private GameObject _burgerObject;

	private Array _activeLevel;

	public grill grillObject;

	public BurgerObject burgerScript;

	[NonSerialized]
	public static JSDelegate Handler = new JSDelegate();

	private Array _burgersArray = new Array();

	private int _customerOutCount;

	public virtual void Start()
	{
		createLevel1();
		createBurgerTypes();
		customer.transform.position = new Vector3(-1f, 0.05f, 0f);
		// Customers report to customerOut when they have left. The template leaves at once from
		// where it is parked, which customerOut counts as the one beyond the level's customers.
		customer.core = this;
		createCustomer();
	}

	public virtual void Update()
	{
		UnityEngine.Touch[] touches = Input.touches;
		for (int i = 0; i < touches.Length; i++)
		{
			if (touches[i].phase == TouchPhase.Ended)
			{
				Debug.Log(touches[i].position);
			}
		}
		// The ingredient panel is in the lower right: pixels with x above 260 and y below 120.
		if (Input.GetButtonDown("Fire1") && Input.mousePosition.x > 260f && Input.mousePosition.y < 120f)
		{
			// Cells are 50 pixels wide and 60 tall, four to a row, with ids counted from 1. For
			// example x=315, y=100 gives column 1, row 0, id 2, while x=270, y=50 gives column 0,
			// row 1, id 5.
			int column = (int)((Input.mousePosition.x - 260f) / 50f);
			int row = (int)((120f - Input.mousePosition.y) / 60f);
			addIngredient(column + 1 + row * 4);
		}
	}

	public virtual void addIngredient(int id)
	{
		// Id 5 puts a raw patty on the grill instead of onto the burger.
		if (id == 5)
		{
			grillObject.addBurger();
			return;
		}
		// Created on first use; Unity's object test also treats a destroyed burger as missing.
		if (!_burgerObject)
		{
			_burgerObject = new GameObject("Burger");
			_burgerObject.AddComponent("BurgerObject");
			burgerScript = (BurgerObject)_burgerObject.GetComponent("BurgerObject");
		}
		burgerScript.core = this;
		burgerScript.createIngredient(id);
	}

	public virtual void createCustomer()
	{
		_activeLevel = _level1;
		int length = _activeLevel.length;
		for (int i = 0; i < length; i++)
		{
			createCustomerWithLevel(_activeLevel, i);
		}
	}

	public virtual bool checkCustumers(BurgerObject burger)
	{
		int length = _customersArray.length;
		CustomerObject customerObject = null;
		for (int i = 0; i < length; i++)
		{
			object obj = _customersArray[i];
			if (!(obj is CustomerObject))
			{
				obj = RuntimeServices.Coerce(obj, typeof(CustomerObject));
			}
			customerObject = (CustomerObject)obj;
			// The first customer that accepts the burger gets it, and the rest are not asked.
			if (customerObject.getBurger(burger))
			{
				burger.destroyIngredients();
				return true;
			}
		}
		return false;
	}

	private void createBurgerTypes()
	{
		// Each recipe lists ingredient ids from bottom to top and is referenced by its 1-based
		// position, so the first one is burger type 1.
		createBurgerType(new int[3] { 2, 10, 1 });
		createBurgerType(new int[4] { 2, 10, 4, 1 });
		createBurgerType(new int[5] { 2, 10, 4, 3, 1 });
		createBurgerType(new int[5] { 2, 10, 4, 8, 1 });
		createBurgerType(new int[5] { 2, 10, 4, 10, 1 });
		createBurgerType(new int[6] { 2, 10, 4, 10, 3, 1 });
	}

	private void createBurgerType(Array types)
	{
		_burgersArray.Add(types);
	}

	private Array getBurgerType(int burgerId)
	{
		object obj = _burgersArray[burgerId - 1];
		if (!(obj is Array))
		{
			obj = RuntimeServices.Coerce(obj, typeof(Array));
		}
		return (Array)obj;
	}

	private void createLevel1()
	{
		// Entries are burger type, target position, start tick, patience in ticks and customer
		// type.
		addCustomerToLevel(_level1, 1, 0, 30, 600, 1);
		addCustomerToLevel(_level1, 2, 1, 400, 600, 1);
		addCustomerToLevel(_level1, 3, 2, 700, 900, 1);
	}

	private void addCustomerToLevel(Array level, int burgerType, int targetPos, int startTime, int waitingTime, int customerType)
	{
		level.Add(new int[5] { burgerType, targetPos, startTime, waitingTime, customerType });
	}

	private void createCustomerWithLevel(Array level, int customerId)
	{
		object obj = level[customerId];
		if (!(obj is Array))
		{
			obj = RuntimeServices.Coerce(obj, typeof(Array));
		}
		Array array = (Array)obj;
		int burgerType = RuntimeServices.UnboxInt32(array[0]);
		int targetPos = RuntimeServices.UnboxInt32(array[1]);
		int startTime = RuntimeServices.UnboxInt32(array[2]);
		int waitingTime = RuntimeServices.UnboxInt32(array[3]);
		// Clones start at viewport x 1, the right edge. Fields set here are in place before the
		// clone's Start reads targetXId.
		CustomerObject customerObject = UnityEngine.Object.Instantiate(customer, new Vector3(1f, 0f, 0f), Quaternion.identity) as CustomerObject;
		customerObject.targetXId = targetPos;
		customerObject.startTime = startTime;
		customerObject.waitingTime = waitingTime;
		customerObject.setType(getBurgerType(burgerType), burgerType);
		_customersArray.Add(customerObject);
	}

	public virtual void customerOut()
	{
		Debug.Log("customerOut");
		_customerOutCount++;
		// With three level-one customers plus the template, the fourth report logs the level end.
		if (_activeLevel.length + 1 == _customerOutCount)
		{
			Debug.Log("Level end");
		}
	}

	public virtual void Main()
	{
	}
}
