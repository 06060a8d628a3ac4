/*
 * Plain record for one scripted customer: slot, start tick, patience and burger type.
 */
using System.Xml.XPath;
using UnityEngine;

public class CustomerData  {

	public int targetX;
	
	public int startTime;
	
	public int waitingTime;
	
	public int burgetType;
}
