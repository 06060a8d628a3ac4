/*
 * Creates and tracks the customers of the current level from LevelsData entries and routes a
 * dropped burger to the customer under it. The static box array marks each of the three counter
 * slots 0 when free or 1 when taken, and CustomerClass reads and writes it. startLevel creates the
 * first three customers. Each departing customer calls createNextCustomer, which starts the first
 * one still waiting and tops up the list, and kill counts removals so a junior level ends after
 * its last scripted customer. endLevel and reset clear everything and call Core.endLevel.
 */
using System;
using System.Xml.XPath;
using System.Collections;
using UnityEngine;

public class CustomerGeneratorClass : MonoBehaviour {

	/// <summary>
	/// Destroyed customers stay in the list, and Unity treats a destroyed GameObject as false, so
	/// the loops skip them and Count equals the number of customers created.
	/// </summary>
	private ArrayList _customers;
	
	public static int[] box = new int[3];
	
	public static CustomerGeneratorClass INSTANCE;
	
	private GameObject customer;
	
	private CustomerClass customerCore;
	
	private int killed;

	public void Start(){

		INSTANCE = this;
		
		_customers = new ArrayList();
	}

	void Update () {
	
	}
	
	public bool checkCustomers(int px, int py) {
		
		int _length = _customers.Count;
		
		for(int i = 0; i < _length; i++) {
			
			GameObject _customerO = _customers[i] as GameObject;
			
			if(_customerO) {
				
				CustomerClass _customer = _customerO.GetComponent("CustomerClass") as CustomerClass;
					
				if(_customer.active) {
						
					if(_customer.checkBurgerPosition(px, py)) {
							
						int q = BurgerTypes.INSTANCE.getBurgerQuality(_customer.getBurgerType(), BurgerClass.INSTANCE.ingredient);
						
						_customer.getOut(q);
						
						int typeLevel = 1;
						
						// Quality maps to coin type: 0 to 30 gives 1, 31 to 60 gives 2, and above
						// 60 gives 3.
						if(q > 30)
							typeLevel = 2;
						
						if(q > 60)
							typeLevel = 3;
						
						// Price scales by the quality percent: a burger worth 20 served at quality
						// 75 pays 15. In level 100 that also adds 100 + 15*30 = 550 to the clock.
						int price = Mathf.FloorToInt(BurgerTypes.INSTANCE.getBurgerPrice(_customer.burgerType)*q/100);
						
						if(price < 0)
							price = 0;
						
						if(price > 0)
							CoinClass.addCoin(_customer.targetId+1, typeLevel, price);
						
						if(Core.levelId == 100 && price > 0)
							ClockAnimation.throwback(100 + price*30);
						
						return true;
					}
				}
			}
		}
		
		return false;
	}
	
	public void startLevel(int levelId) {
		
		ArrayList _data = LevelsData.getLevel(levelId);
			
		int _length = _data.Count;
		
		if(_length > 3) {
			
			_length = 3;
		}
		
		for(int i = 0; i < _length; i++) {
			
			createCustomer(_data[i] as CustomerData);
		}
	}
	
	private void createNextCustomerData() {
	
		if(Core.levelId == 100) {
			
			LevelsData.INSTANCE.createNextCustomer();
		}
		
		ArrayList _data = LevelsData.getLevel(Core.levelId);
		
		int _length = _data.Count;
		
		int count = _customers.Count;
		
		// _customers.Count is the number of entries already used, so up to three of the following
		// entries are created.
		if(count < _data.Count)
			createCustomer(_data[count] as CustomerData);
			
		if((count + 1) < _data.Count)
			createCustomer(_data[count + 1] as CustomerData);
		
		if((count + 2) < _data.Count)
				createCustomer(_data[count + 2] as CustomerData);
	}
	
	private void createCustomer(CustomerData customerData) {
		
		customer = new GameObject();
		
		customer.name = "Customer" + _customers.Count;

		customer.AddComponent("CustomerClass");

		customerCore = customer.GetComponent("CustomerClass") as CustomerClass;

		customerCore.setTarget(customerData.targetX);
		
		customerCore.setBurgerType(customerData.burgetType);
		
		customerCore.startTime = customerData.startTime;
		
		customerCore.waitingTime = customerData.waitingTime;
		
		customerCore.generator = GetComponent("CustomerGeneratorClass") as CustomerGeneratorClass;
		
		_customers.Add(customer);
	}
	
	private void createNext() {
		
		int _length = _customers.Count;
	
		for(int i = 0; i < _length; i++) {
			
			GameObject _customerO = _customers[i] as GameObject;
		
			if(_customerO) {
				
				CustomerClass _customer = _customerO.GetComponent("CustomerClass") as CustomerClass;
				
				if(_customer.goToTarget == false) {
					
					// Only the first customer not yet walking is considered; if its slot is taken,
					// the scan stops.
					if(box[_customer.targetId] == 1) {
						
						break;
					}
					
					_customer.start();
					
					break;
				}
			}
		}
		
		// More customers are created from the data while fewer than six of those created are still
		// alive.
		if((_length - killed) < 6)
			createNextCustomerData();
	}

	public static void createNextCustomer() {
		
		INSTANCE.createNext();
	}

	public void kill(CustomerClass customerToKill) {

		Destroy(customerToKill.GetComponent("CustomerClass"));

		Destroy(customerToKill.gameObject);

		Destroy(customerToKill);
		
		killed += 1;
		
		ArrayList _data = LevelsData.getLevel(Core.levelId);
		
		// A junior level ends once every scripted customer has been removed, but not while the
		// game is paused or the level is already ending (reset kills the customers left).
		if(_data.Count == killed && Core.JUNIOR) {
			
			Debug.Log("Junior Level END");
			
			if(Core.pause == false && Core.GAME_ACTIVE)
				INSTANCE.endLevel();
		}
	}

	public void endLevel() {
		
		// Must come before reset, which kills every customer and would otherwise re-enter endLevel
		// through kill.
		Core.GAME_ACTIVE = false;
		
		reset();

		if(LevelsData.vibration)
			Handheld.Vibrate();
		
		// Level 18, the last of the cycle, shows the cup screen instead of the end screen.
		if(Core.levelId == 18) {
				
			CupScreen.INSTANCE.showScreen();
		}else {
				
			EndScreenClass.showEndScreen();
		}
	}

	public void reset() {
		
		int _length = _customers.Count;
		
		for(int i = 0; i < _length; i++) {

			customer = _customers[i] as GameObject;
			
			if(customer) {
				
				customerCore = customer.GetComponent("CustomerClass") as CustomerClass;
				
				// kill frees the slot and goes through the generator's kill, which raises killed;
				// the count is zeroed only after Core.endLevel.
				customerCore.kill();
				
				Destroy(customer.GetComponent("CustomerClass"));

				Destroy(customer.gameObject);
				
				Destroy(customer);
			}
		}
		
		_customers.Clear();
		
		Core.endLevel();

		killed = 0;
	}
}
