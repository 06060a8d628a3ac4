/*
 * Drives one customer through a fixed-step timeline. After the generator sets its slot, burger
 * type, start tick and patience, the customer waits until _time reaches startTime, claims its slot
 * in the shared CustomerGeneratorClass.box, builds a CustomerBodyClass and walks in. Standing at
 * the counter, it drains its patience bar. When served through getOut or when patience runs out,
 * it walks off screen, then kill frees the slot and hands the customer to the generator for
 * removal.
 */
using System.Xml.XPath;
using UnityEngine;

public class CustomerClass : MonoBehaviour {

	private GameObject bodyObject;
	
	private CustomerBodyClass body;
	
	private BurgerCloud burger;
	
	public int burgerType;
	
	private float _targetY = 50.0f;
	
	public int startTime = 0;
	
	public float waitingTime;
	
	private int _time = 0;
	
	private int _waitingTime = 0;
	
	public bool goToTarget = false;
	
	private bool onTarget = false;

	private bool _getOut = false;
	
	private float speedX = 2;
	
	private float _targetX = 0;
	
	public int targetId;
	
	public bool active = false;
	
	public CustomerGeneratorClass generator;

	public void Start(){

		// Walking speed is 2 reference pixels per step, scaled to screen pixels.
		speedX *= Core.screenW;
	}

	/// <summary>
	/// Slot 0 stands at x 20, slot 1 at 260 and slot 2 at 500 reference pixels. The startTime set
	/// here is overwritten when the generator copies the customer data afterward.
	/// </summary>
	public void setTarget(int targetXId) {
		
		startTime = 100;
		
		targetId = targetXId;
		
		if(targetXId == 0) {
			
			_targetX = 20;
		} else if (targetXId == 1) {
			
			_targetX = 260*Core.screenW;
		} else if (targetXId == 2) {
			
			_targetX = 500*Core.screenW;
		}
	}
	
	public void setBurgerType(int _burgerType) {
		
		burgerType = _burgerType;
	}
	
	void FixedUpdate() {
		
		if(Core.pause)
			return;
		
		_time += 1;
		
		// Slots 0 and 1 leave to the left and are killed once past -250 reference pixels; slot 2
		// leaves to the right past the screen edge.
		if(_getOut) {
			
			if(targetId <= 1) {
				
				if(body.px - speedX < -250 * Core.screenW) {
					
					body.px = _targetX;
				
					kill();
				}else{
					
					body.px -= speedX;
					
					// _time/4 is integer division, so the bob offset changes every fourth step.
					body.py = _targetY + Mathf.Sin(_time/4)*1.5f;
				}
			}else{
				
				if(body.px + speedX > Screen.width) {
					
					body.px = _targetX;
				
					kill();
				}else{
					
					body.px += speedX;
					
					body.py = _targetY + Mathf.Sin(_time/4)*1.5f;
				}
			}
			
			return;
		}
		
		if(_time == startTime) {
			
			if(CustomerGeneratorClass.box[targetId] == 0) {
					
				goToTarget = true;
				
				CustomerGeneratorClass.box[targetId] = 1;
				
				createBody();
			}
			else {
				
				// If no slot is free, startTime stays the same, and stepping _time back repeats
				// this claim on the next step.
				findFreeSlot();
				
				_time -= 1;
			}
		}
		
		if(goToTarget && !onTarget) {
			
			if(targetId == 0) {
				
				if((body.px + speedX) > _targetX) {
					
					body.px = _targetX;
				
					onTarget = true;
					
					active = true;
					
					body.drawBurger = true;
				}else{
					
					body.px += speedX;
					
					body.py = _targetY + Mathf.Sin(_time/4)*1.5f;
				}
			}else{
				
				if((body.px - speedX) < _targetX) {
					
					body.px = _targetX;
				
					onTarget = true;
					
					active = true;
					
					body.drawBurger = true;
				}else{
					
					body.px -= speedX;
					
					body.py = _targetY + Mathf.Sin(_time/4)*1.5f;
				}
			}
		}
		
		if(onTarget) {
			
			_waitingTime += 1;
			
			// waitingTime is a float, so with waitingTime 500 the bar reads 0.5 after 250 steps;
			// the mouth changes at step 400 and the customer leaves at 500.
			body.progressBar = 1 - _waitingTime/waitingTime;
			
			body.py = _targetY + Mathf.Sin(_time/12)*0.4f;
			
			if(_waitingTime == Mathf.FloorToInt(waitingTime*0.8f)) {
				
				body.setMouthType(2);
			}
			
			if(_waitingTime == waitingTime) {
				
				CustomerGeneratorClass.createNextCustomer();
				
				_getOut = true;
				
				body.drawBurger = false;
				
				active = false;
				
				body.setMouthType(4);
				
				if(Core.JUNIOR)
					ClockAnimation.deleteHeart();
			}
		}
	}
	
	private void findFreeSlot() {
			
		for(int i = 0; i < 3; i++) {
			
			if(CustomerGeneratorClass.box[i] == 0) {
					
				setTarget(i);
				
				return;
			}
		}
	}
	
	private void createBody() {
	
		burger = new BurgerCloud();
	
		burger.start(burgerType);
	
		bodyObject = new GameObject();
	
		bodyObject.AddComponent("CustomerBodyClass");
	
		body = bodyObject.GetComponent("CustomerBodyClass") as CustomerBodyClass;
		
		// Slot 0 enters from off screen on the left; the other slots enter from the right edge.
		if(targetId == 0)
			body.px = (-350 * Core.screenW);
		else
			body.px = Screen.width;
		
		body.py = _targetY;
	
		body.burger = burger;
	}
	
	public void kill() {
	
		CustomerGeneratorClass.box[targetId] = 0;
	
		Destroy(body);

		Destroy(bodyObject);
		
		generator.kill(this);
		
	}
	
	public bool checkBurgerPosition(int px, int py) {
		
		if(onTarget == false || _getOut == true)
			return false;
		
		// The hit area runs from 30 to 230 reference pixels right of px and 240 down from py, and
		// only counts while the customer stands at the counter.
		if(px > body.px + 30*Core.screenW && px < body.px + 230*Core.screenW && py > body.py && py < body.py + 240*Core.screenH) {
				
			return true;
		}
		
		return false;
	}

	public int getBurgerType() {
		
		return burgerType;
	}
	
	public void getOut(int burgerQuality) {
		
		_getOut = true;
		
		burger.kill();
		
		burger = null;
		
		body.burger = null;
		
		// Only a quality of exactly 100 counts as correct; anything lower costs a heart in junior
		// mode, plays the error sounds and may vibrate.
		if(burgerQuality == 100) {
			
			body.setMouthType(1);
		}else {
			
			if(Core.JUNIOR)
				ClockAnimation.deleteHeart();
			
			SoundClass.INSTANCE.playWrong();
			
			body.setMouthType(3); 
			
			SoundClass.INSTANCE.playConfusedEngine1();
			
			if(LevelsData.vibration)
				Handheld.Vibrate();
		}
		
		CustomerGeneratorClass.createNextCustomer();
	}
	
	/// <summary>
	/// Sets _time one short, so the next FixedUpdate reaches startTime and tries to claim the slot.
	/// </summary>
	public void start() {

		_time = startTime - 1;
	}
}
